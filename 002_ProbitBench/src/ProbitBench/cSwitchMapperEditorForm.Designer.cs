namespace ProbitBench
{
  partial class cSwitchMapperEditorForm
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cSwitchMapperEditorForm));
      this.OKBtn = new SkinDesign.PelvoLia.Button.cButton();
      this.CancelBtn = new SkinDesign.PelvoLia.Button.cButton();
      this.Out1Check = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.label10 = new System.Windows.Forms.Label();
      this.Out2Check = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.label11 = new System.Windows.Forms.Label();
      this.Out3Check = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.label12 = new System.Windows.Forms.Label();
      this.Out4Check = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.label13 = new System.Windows.Forms.Label();
      this.DigitalSwitchesGroup = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
      this.cGroupBox2 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
      this.InvertSwitch1Check = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.InvertSwitch2Check = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.InvertSwitch3Check = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.InvertSwitch4Check = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.InvertSwitch5Check = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.InvertSwitch6Check = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.cGroupBox1 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
      this.Switch1Check = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.Switch2Check = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.Switch3Check = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.Switch4Check = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.Switch5Check = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.Switch6Check = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.label6 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.label9 = new System.Windows.Forms.Label();
      this.label16 = new System.Windows.Forms.Label();
      this.label18 = new System.Windows.Forms.Label();
      this.label20 = new System.Windows.Forms.Label();
      this.InvertOut1Check = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.InvertOut2Check = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.InvertOut3Check = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.InvertOut4Check = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.ACPowerCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.AutomaticCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.ExternalPowerGroup = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
      this.label4 = new System.Windows.Forms.Label();
      this.DCPowerCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.DigitalOutsGroup = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
      this.cGroupBox6 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
      this.cGroupBox5 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
      this.DigitalSwitchesGroup.SuspendLayout();
      this.cGroupBox2.SuspendLayout();
      this.cGroupBox1.SuspendLayout();
      this.ExternalPowerGroup.SuspendLayout();
      this.DigitalOutsGroup.SuspendLayout();
      this.cGroupBox6.SuspendLayout();
      this.cGroupBox5.SuspendLayout();
      this.SuspendLayout();
      // 
      // OKBtn
      // 
      this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.OKBtn.BackColor = System.Drawing.Color.Transparent;
      this.OKBtn.ButtonText = "OK";
      this.OKBtn.Clickable = true;
      this.OKBtn.EnableHoverAnimation = false;
      this.OKBtn.EnableMouseButtonActionByKey = true;
      this.OKBtn.FontSizeScale = 1F;
      this.OKBtn.HoverAnimationRate = 30;
      this.OKBtn.IsVirtualDisabled = false;
      this.OKBtn.Location = new System.Drawing.Point(12, 425);
      this.OKBtn.Margin = new System.Windows.Forms.Padding(2);
      this.OKBtn.MinimumSize = new System.Drawing.Size(0, 24);
      this.OKBtn.Name = "OKBtn";
      this.OKBtn.ProgressAnimationRate = 4;
      this.OKBtn.ShowFocus = true;
      this.OKBtn.ShowProgressAnimation = false;
      this.OKBtn.ShowProgressAnimationVertical = false;
      this.OKBtn.Size = new System.Drawing.Size(100, 24);
      this.OKBtn.TabIndex = 5;
      this.OKBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.OKBtn.TextMargin = 4;
      this.OKBtn.TextXOffset = 0;
      this.OKBtn.TextYOffset = 0;
      this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
      // 
      // CancelBtn
      // 
      this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.CancelBtn.BackColor = System.Drawing.Color.Transparent;
      this.CancelBtn.ButtonText = "Cancel";
      this.CancelBtn.Clickable = true;
      this.CancelBtn.EnableHoverAnimation = false;
      this.CancelBtn.EnableMouseButtonActionByKey = true;
      this.CancelBtn.FontSizeScale = 1F;
      this.CancelBtn.HoverAnimationRate = 30;
      this.CancelBtn.IsVirtualDisabled = false;
      this.CancelBtn.Location = new System.Drawing.Point(176, 425);
      this.CancelBtn.Margin = new System.Windows.Forms.Padding(2);
      this.CancelBtn.MinimumSize = new System.Drawing.Size(0, 24);
      this.CancelBtn.Name = "CancelBtn";
      this.CancelBtn.ProgressAnimationRate = 4;
      this.CancelBtn.ShowFocus = true;
      this.CancelBtn.ShowProgressAnimation = false;
      this.CancelBtn.ShowProgressAnimationVertical = false;
      this.CancelBtn.Size = new System.Drawing.Size(100, 24);
      this.CancelBtn.TabIndex = 6;
      this.CancelBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.CancelBtn.TextMargin = 4;
      this.CancelBtn.TextXOffset = 0;
      this.CancelBtn.TextYOffset = 0;
      this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
      // 
      // Out1Check
      // 
      this.Out1Check.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.Out1Check.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.Out1Check.BackColor = System.Drawing.Color.Transparent;
      this.Out1Check.ButtonText = "";
      this.Out1Check.ChangeCheckStateOnClick = true;
      this.Out1Check.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.Out1Check.Checked = false;
      this.Out1Check.CheckSizeOffset = 3;
      this.Out1Check.Clickable = true;
      this.Out1Check.EnableCheckability = true;
      this.Out1Check.EnableHoverAnimation = false;
      this.Out1Check.EnableMouseButtonActionByKey = true;
      this.Out1Check.FontSizeScale = 1F;
      this.Out1Check.HoverAnimationRate = 30;
      this.Out1Check.IsVirtualDisabled = false;
      this.Out1Check.Location = new System.Drawing.Point(16, 18);
      this.Out1Check.Margin = new System.Windows.Forms.Padding(2);
      this.Out1Check.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.Out1Check.MediaSymbolYOffset = 0;
      this.Out1Check.MinimumSize = new System.Drawing.Size(16, 16);
      this.Out1Check.Name = "Out1Check";
      this.Out1Check.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.Out1Check.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.Out1Check.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.Out1Check.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.Out1Check.OKCheckedColorStart = System.Drawing.Color.Green;
      this.Out1Check.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.Out1Check.ProgressAnimationRate = 4;
      this.Out1Check.ShowFocus = true;
      this.Out1Check.ShowProgressAnimation = false;
      this.Out1Check.ShowProgressAnimationVertical = false;
      this.Out1Check.Size = new System.Drawing.Size(16, 16);
      this.Out1Check.TabIndex = 0;
      this.Out1Check.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.Out1Check.TextMargin = 2;
      this.Out1Check.TextXOffset = 0;
      this.Out1Check.TextYOffset = 0;
      this.Out1Check.ValueChanged += new System.EventHandler(this.UseCheck_ValueChanged);
      // 
      // label10
      // 
      this.label10.AutoSize = true;
      this.label10.Location = new System.Drawing.Point(6, 34);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(138, 13);
      this.label10.TabIndex = 0;
      this.label10.Text = "Out 1   --------------------------------";
      // 
      // Out2Check
      // 
      this.Out2Check.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.Out2Check.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.Out2Check.BackColor = System.Drawing.Color.Transparent;
      this.Out2Check.ButtonText = "";
      this.Out2Check.ChangeCheckStateOnClick = true;
      this.Out2Check.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.Out2Check.Checked = false;
      this.Out2Check.CheckSizeOffset = 3;
      this.Out2Check.Clickable = true;
      this.Out2Check.EnableCheckability = true;
      this.Out2Check.EnableHoverAnimation = false;
      this.Out2Check.EnableMouseButtonActionByKey = true;
      this.Out2Check.FontSizeScale = 1F;
      this.Out2Check.HoverAnimationRate = 30;
      this.Out2Check.IsVirtualDisabled = false;
      this.Out2Check.Location = new System.Drawing.Point(16, 38);
      this.Out2Check.Margin = new System.Windows.Forms.Padding(2);
      this.Out2Check.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.Out2Check.MediaSymbolYOffset = 0;
      this.Out2Check.MinimumSize = new System.Drawing.Size(16, 16);
      this.Out2Check.Name = "Out2Check";
      this.Out2Check.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.Out2Check.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.Out2Check.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.Out2Check.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.Out2Check.OKCheckedColorStart = System.Drawing.Color.Green;
      this.Out2Check.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.Out2Check.ProgressAnimationRate = 4;
      this.Out2Check.ShowFocus = true;
      this.Out2Check.ShowProgressAnimation = false;
      this.Out2Check.ShowProgressAnimationVertical = false;
      this.Out2Check.Size = new System.Drawing.Size(16, 16);
      this.Out2Check.TabIndex = 1;
      this.Out2Check.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.Out2Check.TextMargin = 2;
      this.Out2Check.TextXOffset = 0;
      this.Out2Check.TextYOffset = 0;
      this.Out2Check.ValueChanged += new System.EventHandler(this.UseCheck_ValueChanged);
      // 
      // label11
      // 
      this.label11.AutoSize = true;
      this.label11.Location = new System.Drawing.Point(6, 54);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(138, 13);
      this.label11.TabIndex = 1;
      this.label11.Text = "Out 2   --------------------------------";
      // 
      // Out3Check
      // 
      this.Out3Check.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.Out3Check.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.Out3Check.BackColor = System.Drawing.Color.Transparent;
      this.Out3Check.ButtonText = "";
      this.Out3Check.ChangeCheckStateOnClick = true;
      this.Out3Check.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.Out3Check.Checked = false;
      this.Out3Check.CheckSizeOffset = 3;
      this.Out3Check.Clickable = true;
      this.Out3Check.EnableCheckability = true;
      this.Out3Check.EnableHoverAnimation = false;
      this.Out3Check.EnableMouseButtonActionByKey = true;
      this.Out3Check.FontSizeScale = 1F;
      this.Out3Check.HoverAnimationRate = 30;
      this.Out3Check.IsVirtualDisabled = false;
      this.Out3Check.Location = new System.Drawing.Point(16, 58);
      this.Out3Check.Margin = new System.Windows.Forms.Padding(2);
      this.Out3Check.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.Out3Check.MediaSymbolYOffset = 0;
      this.Out3Check.MinimumSize = new System.Drawing.Size(16, 16);
      this.Out3Check.Name = "Out3Check";
      this.Out3Check.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.Out3Check.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.Out3Check.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.Out3Check.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.Out3Check.OKCheckedColorStart = System.Drawing.Color.Green;
      this.Out3Check.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.Out3Check.ProgressAnimationRate = 4;
      this.Out3Check.ShowFocus = true;
      this.Out3Check.ShowProgressAnimation = false;
      this.Out3Check.ShowProgressAnimationVertical = false;
      this.Out3Check.Size = new System.Drawing.Size(16, 16);
      this.Out3Check.TabIndex = 2;
      this.Out3Check.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.Out3Check.TextMargin = 2;
      this.Out3Check.TextXOffset = 0;
      this.Out3Check.TextYOffset = 0;
      this.Out3Check.ValueChanged += new System.EventHandler(this.UseCheck_ValueChanged);
      // 
      // label12
      // 
      this.label12.AutoSize = true;
      this.label12.Location = new System.Drawing.Point(6, 74);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(138, 13);
      this.label12.TabIndex = 2;
      this.label12.Text = "Out 3   --------------------------------";
      // 
      // Out4Check
      // 
      this.Out4Check.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.Out4Check.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.Out4Check.BackColor = System.Drawing.Color.Transparent;
      this.Out4Check.ButtonText = "";
      this.Out4Check.ChangeCheckStateOnClick = true;
      this.Out4Check.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.Out4Check.Checked = false;
      this.Out4Check.CheckSizeOffset = 3;
      this.Out4Check.Clickable = true;
      this.Out4Check.EnableCheckability = true;
      this.Out4Check.EnableHoverAnimation = false;
      this.Out4Check.EnableMouseButtonActionByKey = true;
      this.Out4Check.FontSizeScale = 1F;
      this.Out4Check.HoverAnimationRate = 30;
      this.Out4Check.IsVirtualDisabled = false;
      this.Out4Check.Location = new System.Drawing.Point(16, 78);
      this.Out4Check.Margin = new System.Windows.Forms.Padding(2);
      this.Out4Check.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.Out4Check.MediaSymbolYOffset = 0;
      this.Out4Check.MinimumSize = new System.Drawing.Size(16, 16);
      this.Out4Check.Name = "Out4Check";
      this.Out4Check.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.Out4Check.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.Out4Check.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.Out4Check.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.Out4Check.OKCheckedColorStart = System.Drawing.Color.Green;
      this.Out4Check.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.Out4Check.ProgressAnimationRate = 4;
      this.Out4Check.ShowFocus = true;
      this.Out4Check.ShowProgressAnimation = false;
      this.Out4Check.ShowProgressAnimationVertical = false;
      this.Out4Check.Size = new System.Drawing.Size(16, 16);
      this.Out4Check.TabIndex = 3;
      this.Out4Check.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.Out4Check.TextMargin = 2;
      this.Out4Check.TextXOffset = 0;
      this.Out4Check.TextYOffset = 0;
      this.Out4Check.ValueChanged += new System.EventHandler(this.UseCheck_ValueChanged);
      // 
      // label13
      // 
      this.label13.AutoSize = true;
      this.label13.Location = new System.Drawing.Point(6, 94);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(138, 13);
      this.label13.TabIndex = 3;
      this.label13.Text = "Out 4   --------------------------------";
      // 
      // DigitalSwitchesGroup
      // 
      this.DigitalSwitchesGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.DigitalSwitchesGroup.ClipBoxLength = 7;
      this.DigitalSwitchesGroup.Controls.Add(this.cGroupBox2);
      this.DigitalSwitchesGroup.Controls.Add(this.cGroupBox1);
      this.DigitalSwitchesGroup.Controls.Add(this.label6);
      this.DigitalSwitchesGroup.Controls.Add(this.label7);
      this.DigitalSwitchesGroup.Controls.Add(this.label9);
      this.DigitalSwitchesGroup.Controls.Add(this.label16);
      this.DigitalSwitchesGroup.Controls.Add(this.label18);
      this.DigitalSwitchesGroup.Controls.Add(this.label20);
      this.DigitalSwitchesGroup.FullBoxDrawing = true;
      this.DigitalSwitchesGroup.Location = new System.Drawing.Point(12, 112);
      this.DigitalSwitchesGroup.MinimumSize = new System.Drawing.Size(16, 8);
      this.DigitalSwitchesGroup.Name = "DigitalSwitchesGroup";
      this.DigitalSwitchesGroup.Size = new System.Drawing.Size(264, 170);
      this.DigitalSwitchesGroup.TabIndex = 3;
      this.DigitalSwitchesGroup.TabStop = false;
      this.DigitalSwitchesGroup.Text = "Digital switches   (\"Switch 5/6\" ProbitLab1 only)";
      this.DigitalSwitchesGroup.TitleMiddlePosition = false;
      this.DigitalSwitchesGroup.TitleVerticalOffset = 0;
      // 
      // cGroupBox2
      // 
      this.cGroupBox2.ClipBoxLength = 7;
      this.cGroupBox2.Controls.Add(this.InvertSwitch1Check);
      this.cGroupBox2.Controls.Add(this.InvertSwitch2Check);
      this.cGroupBox2.Controls.Add(this.InvertSwitch3Check);
      this.cGroupBox2.Controls.Add(this.InvertSwitch4Check);
      this.cGroupBox2.Controls.Add(this.InvertSwitch5Check);
      this.cGroupBox2.Controls.Add(this.InvertSwitch6Check);
      this.cGroupBox2.FullBoxDrawing = true;
      this.cGroupBox2.Location = new System.Drawing.Point(206, 15);
      this.cGroupBox2.MinimumSize = new System.Drawing.Size(16, 8);
      this.cGroupBox2.Name = "cGroupBox2";
      this.cGroupBox2.Size = new System.Drawing.Size(48, 145);
      this.cGroupBox2.TabIndex = 7;
      this.cGroupBox2.TabStop = false;
      this.cGroupBox2.Text = "invert";
      this.cGroupBox2.TitleMiddlePosition = false;
      this.cGroupBox2.TitleVerticalOffset = 0;
      // 
      // InvertSwitch1Check
      // 
      this.InvertSwitch1Check.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.InvertSwitch1Check.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.InvertSwitch1Check.BackColor = System.Drawing.Color.Transparent;
      this.InvertSwitch1Check.ButtonText = "";
      this.InvertSwitch1Check.ChangeCheckStateOnClick = true;
      this.InvertSwitch1Check.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.InvertSwitch1Check.Checked = false;
      this.InvertSwitch1Check.CheckSizeOffset = 3;
      this.InvertSwitch1Check.Clickable = true;
      this.InvertSwitch1Check.EnableCheckability = true;
      this.InvertSwitch1Check.EnableHoverAnimation = false;
      this.InvertSwitch1Check.EnableMouseButtonActionByKey = true;
      this.InvertSwitch1Check.FontSizeScale = 1F;
      this.InvertSwitch1Check.HoverAnimationRate = 30;
      this.InvertSwitch1Check.IsVirtualDisabled = false;
      this.InvertSwitch1Check.Location = new System.Drawing.Point(16, 18);
      this.InvertSwitch1Check.Margin = new System.Windows.Forms.Padding(2);
      this.InvertSwitch1Check.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.InvertSwitch1Check.MediaSymbolYOffset = 0;
      this.InvertSwitch1Check.MinimumSize = new System.Drawing.Size(16, 16);
      this.InvertSwitch1Check.Name = "InvertSwitch1Check";
      this.InvertSwitch1Check.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.InvertSwitch1Check.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.InvertSwitch1Check.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.InvertSwitch1Check.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.InvertSwitch1Check.OKCheckedColorStart = System.Drawing.Color.Green;
      this.InvertSwitch1Check.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.InvertSwitch1Check.ProgressAnimationRate = 4;
      this.InvertSwitch1Check.ShowFocus = true;
      this.InvertSwitch1Check.ShowProgressAnimation = false;
      this.InvertSwitch1Check.ShowProgressAnimationVertical = false;
      this.InvertSwitch1Check.Size = new System.Drawing.Size(16, 16);
      this.InvertSwitch1Check.TabIndex = 0;
      this.InvertSwitch1Check.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.InvertSwitch1Check.TextMargin = 2;
      this.InvertSwitch1Check.TextXOffset = 0;
      this.InvertSwitch1Check.TextYOffset = 0;
      // 
      // InvertSwitch2Check
      // 
      this.InvertSwitch2Check.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.InvertSwitch2Check.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.InvertSwitch2Check.BackColor = System.Drawing.Color.Transparent;
      this.InvertSwitch2Check.ButtonText = "";
      this.InvertSwitch2Check.ChangeCheckStateOnClick = true;
      this.InvertSwitch2Check.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.InvertSwitch2Check.Checked = false;
      this.InvertSwitch2Check.CheckSizeOffset = 3;
      this.InvertSwitch2Check.Clickable = true;
      this.InvertSwitch2Check.EnableCheckability = true;
      this.InvertSwitch2Check.EnableHoverAnimation = false;
      this.InvertSwitch2Check.EnableMouseButtonActionByKey = true;
      this.InvertSwitch2Check.FontSizeScale = 1F;
      this.InvertSwitch2Check.HoverAnimationRate = 30;
      this.InvertSwitch2Check.IsVirtualDisabled = false;
      this.InvertSwitch2Check.Location = new System.Drawing.Point(16, 38);
      this.InvertSwitch2Check.Margin = new System.Windows.Forms.Padding(2);
      this.InvertSwitch2Check.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.InvertSwitch2Check.MediaSymbolYOffset = 0;
      this.InvertSwitch2Check.MinimumSize = new System.Drawing.Size(16, 16);
      this.InvertSwitch2Check.Name = "InvertSwitch2Check";
      this.InvertSwitch2Check.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.InvertSwitch2Check.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.InvertSwitch2Check.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.InvertSwitch2Check.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.InvertSwitch2Check.OKCheckedColorStart = System.Drawing.Color.Green;
      this.InvertSwitch2Check.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.InvertSwitch2Check.ProgressAnimationRate = 4;
      this.InvertSwitch2Check.ShowFocus = true;
      this.InvertSwitch2Check.ShowProgressAnimation = false;
      this.InvertSwitch2Check.ShowProgressAnimationVertical = false;
      this.InvertSwitch2Check.Size = new System.Drawing.Size(16, 16);
      this.InvertSwitch2Check.TabIndex = 1;
      this.InvertSwitch2Check.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.InvertSwitch2Check.TextMargin = 2;
      this.InvertSwitch2Check.TextXOffset = 0;
      this.InvertSwitch2Check.TextYOffset = 0;
      // 
      // InvertSwitch3Check
      // 
      this.InvertSwitch3Check.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.InvertSwitch3Check.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.InvertSwitch3Check.BackColor = System.Drawing.Color.Transparent;
      this.InvertSwitch3Check.ButtonText = "";
      this.InvertSwitch3Check.ChangeCheckStateOnClick = true;
      this.InvertSwitch3Check.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.InvertSwitch3Check.Checked = false;
      this.InvertSwitch3Check.CheckSizeOffset = 3;
      this.InvertSwitch3Check.Clickable = true;
      this.InvertSwitch3Check.EnableCheckability = true;
      this.InvertSwitch3Check.EnableHoverAnimation = false;
      this.InvertSwitch3Check.EnableMouseButtonActionByKey = true;
      this.InvertSwitch3Check.FontSizeScale = 1F;
      this.InvertSwitch3Check.HoverAnimationRate = 30;
      this.InvertSwitch3Check.IsVirtualDisabled = false;
      this.InvertSwitch3Check.Location = new System.Drawing.Point(16, 58);
      this.InvertSwitch3Check.Margin = new System.Windows.Forms.Padding(2);
      this.InvertSwitch3Check.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.InvertSwitch3Check.MediaSymbolYOffset = 0;
      this.InvertSwitch3Check.MinimumSize = new System.Drawing.Size(16, 16);
      this.InvertSwitch3Check.Name = "InvertSwitch3Check";
      this.InvertSwitch3Check.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.InvertSwitch3Check.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.InvertSwitch3Check.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.InvertSwitch3Check.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.InvertSwitch3Check.OKCheckedColorStart = System.Drawing.Color.Green;
      this.InvertSwitch3Check.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.InvertSwitch3Check.ProgressAnimationRate = 4;
      this.InvertSwitch3Check.ShowFocus = true;
      this.InvertSwitch3Check.ShowProgressAnimation = false;
      this.InvertSwitch3Check.ShowProgressAnimationVertical = false;
      this.InvertSwitch3Check.Size = new System.Drawing.Size(16, 16);
      this.InvertSwitch3Check.TabIndex = 2;
      this.InvertSwitch3Check.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.InvertSwitch3Check.TextMargin = 2;
      this.InvertSwitch3Check.TextXOffset = 0;
      this.InvertSwitch3Check.TextYOffset = 0;
      // 
      // InvertSwitch4Check
      // 
      this.InvertSwitch4Check.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.InvertSwitch4Check.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.InvertSwitch4Check.BackColor = System.Drawing.Color.Transparent;
      this.InvertSwitch4Check.ButtonText = "";
      this.InvertSwitch4Check.ChangeCheckStateOnClick = true;
      this.InvertSwitch4Check.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.InvertSwitch4Check.Checked = false;
      this.InvertSwitch4Check.CheckSizeOffset = 3;
      this.InvertSwitch4Check.Clickable = true;
      this.InvertSwitch4Check.EnableCheckability = true;
      this.InvertSwitch4Check.EnableHoverAnimation = false;
      this.InvertSwitch4Check.EnableMouseButtonActionByKey = true;
      this.InvertSwitch4Check.FontSizeScale = 1F;
      this.InvertSwitch4Check.HoverAnimationRate = 30;
      this.InvertSwitch4Check.IsVirtualDisabled = false;
      this.InvertSwitch4Check.Location = new System.Drawing.Point(16, 78);
      this.InvertSwitch4Check.Margin = new System.Windows.Forms.Padding(2);
      this.InvertSwitch4Check.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.InvertSwitch4Check.MediaSymbolYOffset = 0;
      this.InvertSwitch4Check.MinimumSize = new System.Drawing.Size(16, 16);
      this.InvertSwitch4Check.Name = "InvertSwitch4Check";
      this.InvertSwitch4Check.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.InvertSwitch4Check.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.InvertSwitch4Check.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.InvertSwitch4Check.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.InvertSwitch4Check.OKCheckedColorStart = System.Drawing.Color.Green;
      this.InvertSwitch4Check.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.InvertSwitch4Check.ProgressAnimationRate = 4;
      this.InvertSwitch4Check.ShowFocus = true;
      this.InvertSwitch4Check.ShowProgressAnimation = false;
      this.InvertSwitch4Check.ShowProgressAnimationVertical = false;
      this.InvertSwitch4Check.Size = new System.Drawing.Size(16, 16);
      this.InvertSwitch4Check.TabIndex = 3;
      this.InvertSwitch4Check.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.InvertSwitch4Check.TextMargin = 2;
      this.InvertSwitch4Check.TextXOffset = 0;
      this.InvertSwitch4Check.TextYOffset = 0;
      // 
      // InvertSwitch5Check
      // 
      this.InvertSwitch5Check.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.InvertSwitch5Check.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.InvertSwitch5Check.BackColor = System.Drawing.Color.Transparent;
      this.InvertSwitch5Check.ButtonText = "";
      this.InvertSwitch5Check.ChangeCheckStateOnClick = true;
      this.InvertSwitch5Check.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.InvertSwitch5Check.Checked = false;
      this.InvertSwitch5Check.CheckSizeOffset = 3;
      this.InvertSwitch5Check.Clickable = true;
      this.InvertSwitch5Check.EnableCheckability = true;
      this.InvertSwitch5Check.EnableHoverAnimation = false;
      this.InvertSwitch5Check.EnableMouseButtonActionByKey = true;
      this.InvertSwitch5Check.FontSizeScale = 1F;
      this.InvertSwitch5Check.HoverAnimationRate = 30;
      this.InvertSwitch5Check.IsVirtualDisabled = false;
      this.InvertSwitch5Check.Location = new System.Drawing.Point(16, 98);
      this.InvertSwitch5Check.Margin = new System.Windows.Forms.Padding(2);
      this.InvertSwitch5Check.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.InvertSwitch5Check.MediaSymbolYOffset = 0;
      this.InvertSwitch5Check.MinimumSize = new System.Drawing.Size(16, 16);
      this.InvertSwitch5Check.Name = "InvertSwitch5Check";
      this.InvertSwitch5Check.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.InvertSwitch5Check.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.InvertSwitch5Check.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.InvertSwitch5Check.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.InvertSwitch5Check.OKCheckedColorStart = System.Drawing.Color.Green;
      this.InvertSwitch5Check.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.InvertSwitch5Check.ProgressAnimationRate = 4;
      this.InvertSwitch5Check.ShowFocus = true;
      this.InvertSwitch5Check.ShowProgressAnimation = false;
      this.InvertSwitch5Check.ShowProgressAnimationVertical = false;
      this.InvertSwitch5Check.Size = new System.Drawing.Size(16, 16);
      this.InvertSwitch5Check.TabIndex = 4;
      this.InvertSwitch5Check.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.InvertSwitch5Check.TextMargin = 2;
      this.InvertSwitch5Check.TextXOffset = 0;
      this.InvertSwitch5Check.TextYOffset = 0;
      // 
      // InvertSwitch6Check
      // 
      this.InvertSwitch6Check.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.InvertSwitch6Check.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.InvertSwitch6Check.BackColor = System.Drawing.Color.Transparent;
      this.InvertSwitch6Check.ButtonText = "";
      this.InvertSwitch6Check.ChangeCheckStateOnClick = true;
      this.InvertSwitch6Check.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.InvertSwitch6Check.Checked = false;
      this.InvertSwitch6Check.CheckSizeOffset = 3;
      this.InvertSwitch6Check.Clickable = true;
      this.InvertSwitch6Check.EnableCheckability = true;
      this.InvertSwitch6Check.EnableHoverAnimation = false;
      this.InvertSwitch6Check.EnableMouseButtonActionByKey = true;
      this.InvertSwitch6Check.FontSizeScale = 1F;
      this.InvertSwitch6Check.HoverAnimationRate = 30;
      this.InvertSwitch6Check.IsVirtualDisabled = false;
      this.InvertSwitch6Check.Location = new System.Drawing.Point(16, 118);
      this.InvertSwitch6Check.Margin = new System.Windows.Forms.Padding(2);
      this.InvertSwitch6Check.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.InvertSwitch6Check.MediaSymbolYOffset = 0;
      this.InvertSwitch6Check.MinimumSize = new System.Drawing.Size(16, 16);
      this.InvertSwitch6Check.Name = "InvertSwitch6Check";
      this.InvertSwitch6Check.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.InvertSwitch6Check.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.InvertSwitch6Check.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.InvertSwitch6Check.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.InvertSwitch6Check.OKCheckedColorStart = System.Drawing.Color.Green;
      this.InvertSwitch6Check.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.InvertSwitch6Check.ProgressAnimationRate = 4;
      this.InvertSwitch6Check.ShowFocus = true;
      this.InvertSwitch6Check.ShowProgressAnimation = false;
      this.InvertSwitch6Check.ShowProgressAnimationVertical = false;
      this.InvertSwitch6Check.Size = new System.Drawing.Size(16, 16);
      this.InvertSwitch6Check.TabIndex = 5;
      this.InvertSwitch6Check.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.InvertSwitch6Check.TextMargin = 2;
      this.InvertSwitch6Check.TextXOffset = 0;
      this.InvertSwitch6Check.TextYOffset = 0;
      // 
      // cGroupBox1
      // 
      this.cGroupBox1.ClipBoxLength = 7;
      this.cGroupBox1.Controls.Add(this.Switch1Check);
      this.cGroupBox1.Controls.Add(this.Switch2Check);
      this.cGroupBox1.Controls.Add(this.Switch3Check);
      this.cGroupBox1.Controls.Add(this.Switch4Check);
      this.cGroupBox1.Controls.Add(this.Switch5Check);
      this.cGroupBox1.Controls.Add(this.Switch6Check);
      this.cGroupBox1.FullBoxDrawing = true;
      this.cGroupBox1.Location = new System.Drawing.Point(152, 15);
      this.cGroupBox1.MinimumSize = new System.Drawing.Size(16, 8);
      this.cGroupBox1.Name = "cGroupBox1";
      this.cGroupBox1.Size = new System.Drawing.Size(48, 145);
      this.cGroupBox1.TabIndex = 6;
      this.cGroupBox1.TabStop = false;
      this.cGroupBox1.Text = "use";
      this.cGroupBox1.TitleMiddlePosition = false;
      this.cGroupBox1.TitleVerticalOffset = 0;
      // 
      // Switch1Check
      // 
      this.Switch1Check.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.Switch1Check.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.Switch1Check.BackColor = System.Drawing.Color.Transparent;
      this.Switch1Check.ButtonText = "";
      this.Switch1Check.ChangeCheckStateOnClick = true;
      this.Switch1Check.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.Switch1Check.Checked = false;
      this.Switch1Check.CheckSizeOffset = 3;
      this.Switch1Check.Clickable = true;
      this.Switch1Check.EnableCheckability = true;
      this.Switch1Check.EnableHoverAnimation = false;
      this.Switch1Check.EnableMouseButtonActionByKey = true;
      this.Switch1Check.FontSizeScale = 1F;
      this.Switch1Check.HoverAnimationRate = 30;
      this.Switch1Check.IsVirtualDisabled = false;
      this.Switch1Check.Location = new System.Drawing.Point(16, 18);
      this.Switch1Check.Margin = new System.Windows.Forms.Padding(2);
      this.Switch1Check.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.Switch1Check.MediaSymbolYOffset = 0;
      this.Switch1Check.MinimumSize = new System.Drawing.Size(16, 16);
      this.Switch1Check.Name = "Switch1Check";
      this.Switch1Check.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.Switch1Check.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.Switch1Check.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.Switch1Check.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.Switch1Check.OKCheckedColorStart = System.Drawing.Color.Green;
      this.Switch1Check.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.Switch1Check.ProgressAnimationRate = 4;
      this.Switch1Check.ShowFocus = true;
      this.Switch1Check.ShowProgressAnimation = false;
      this.Switch1Check.ShowProgressAnimationVertical = false;
      this.Switch1Check.Size = new System.Drawing.Size(16, 16);
      this.Switch1Check.TabIndex = 0;
      this.Switch1Check.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.Switch1Check.TextMargin = 2;
      this.Switch1Check.TextXOffset = 0;
      this.Switch1Check.TextYOffset = 0;
      this.Switch1Check.ValueChanged += new System.EventHandler(this.UseCheck_ValueChanged);
      // 
      // Switch2Check
      // 
      this.Switch2Check.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.Switch2Check.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.Switch2Check.BackColor = System.Drawing.Color.Transparent;
      this.Switch2Check.ButtonText = "";
      this.Switch2Check.ChangeCheckStateOnClick = true;
      this.Switch2Check.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.Switch2Check.Checked = false;
      this.Switch2Check.CheckSizeOffset = 3;
      this.Switch2Check.Clickable = true;
      this.Switch2Check.EnableCheckability = true;
      this.Switch2Check.EnableHoverAnimation = false;
      this.Switch2Check.EnableMouseButtonActionByKey = true;
      this.Switch2Check.FontSizeScale = 1F;
      this.Switch2Check.HoverAnimationRate = 30;
      this.Switch2Check.IsVirtualDisabled = false;
      this.Switch2Check.Location = new System.Drawing.Point(16, 38);
      this.Switch2Check.Margin = new System.Windows.Forms.Padding(2);
      this.Switch2Check.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.Switch2Check.MediaSymbolYOffset = 0;
      this.Switch2Check.MinimumSize = new System.Drawing.Size(16, 16);
      this.Switch2Check.Name = "Switch2Check";
      this.Switch2Check.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.Switch2Check.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.Switch2Check.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.Switch2Check.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.Switch2Check.OKCheckedColorStart = System.Drawing.Color.Green;
      this.Switch2Check.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.Switch2Check.ProgressAnimationRate = 4;
      this.Switch2Check.ShowFocus = true;
      this.Switch2Check.ShowProgressAnimation = false;
      this.Switch2Check.ShowProgressAnimationVertical = false;
      this.Switch2Check.Size = new System.Drawing.Size(16, 16);
      this.Switch2Check.TabIndex = 1;
      this.Switch2Check.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.Switch2Check.TextMargin = 2;
      this.Switch2Check.TextXOffset = 0;
      this.Switch2Check.TextYOffset = 0;
      this.Switch2Check.ValueChanged += new System.EventHandler(this.UseCheck_ValueChanged);
      // 
      // Switch3Check
      // 
      this.Switch3Check.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.Switch3Check.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.Switch3Check.BackColor = System.Drawing.Color.Transparent;
      this.Switch3Check.ButtonText = "";
      this.Switch3Check.ChangeCheckStateOnClick = true;
      this.Switch3Check.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.Switch3Check.Checked = false;
      this.Switch3Check.CheckSizeOffset = 3;
      this.Switch3Check.Clickable = true;
      this.Switch3Check.EnableCheckability = true;
      this.Switch3Check.EnableHoverAnimation = false;
      this.Switch3Check.EnableMouseButtonActionByKey = true;
      this.Switch3Check.FontSizeScale = 1F;
      this.Switch3Check.HoverAnimationRate = 30;
      this.Switch3Check.IsVirtualDisabled = false;
      this.Switch3Check.Location = new System.Drawing.Point(16, 58);
      this.Switch3Check.Margin = new System.Windows.Forms.Padding(2);
      this.Switch3Check.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.Switch3Check.MediaSymbolYOffset = 0;
      this.Switch3Check.MinimumSize = new System.Drawing.Size(16, 16);
      this.Switch3Check.Name = "Switch3Check";
      this.Switch3Check.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.Switch3Check.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.Switch3Check.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.Switch3Check.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.Switch3Check.OKCheckedColorStart = System.Drawing.Color.Green;
      this.Switch3Check.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.Switch3Check.ProgressAnimationRate = 4;
      this.Switch3Check.ShowFocus = true;
      this.Switch3Check.ShowProgressAnimation = false;
      this.Switch3Check.ShowProgressAnimationVertical = false;
      this.Switch3Check.Size = new System.Drawing.Size(16, 16);
      this.Switch3Check.TabIndex = 2;
      this.Switch3Check.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.Switch3Check.TextMargin = 2;
      this.Switch3Check.TextXOffset = 0;
      this.Switch3Check.TextYOffset = 0;
      this.Switch3Check.ValueChanged += new System.EventHandler(this.UseCheck_ValueChanged);
      // 
      // Switch4Check
      // 
      this.Switch4Check.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.Switch4Check.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.Switch4Check.BackColor = System.Drawing.Color.Transparent;
      this.Switch4Check.ButtonText = "";
      this.Switch4Check.ChangeCheckStateOnClick = true;
      this.Switch4Check.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.Switch4Check.Checked = false;
      this.Switch4Check.CheckSizeOffset = 3;
      this.Switch4Check.Clickable = true;
      this.Switch4Check.EnableCheckability = true;
      this.Switch4Check.EnableHoverAnimation = false;
      this.Switch4Check.EnableMouseButtonActionByKey = true;
      this.Switch4Check.FontSizeScale = 1F;
      this.Switch4Check.HoverAnimationRate = 30;
      this.Switch4Check.IsVirtualDisabled = false;
      this.Switch4Check.Location = new System.Drawing.Point(16, 78);
      this.Switch4Check.Margin = new System.Windows.Forms.Padding(2);
      this.Switch4Check.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.Switch4Check.MediaSymbolYOffset = 0;
      this.Switch4Check.MinimumSize = new System.Drawing.Size(16, 16);
      this.Switch4Check.Name = "Switch4Check";
      this.Switch4Check.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.Switch4Check.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.Switch4Check.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.Switch4Check.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.Switch4Check.OKCheckedColorStart = System.Drawing.Color.Green;
      this.Switch4Check.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.Switch4Check.ProgressAnimationRate = 4;
      this.Switch4Check.ShowFocus = true;
      this.Switch4Check.ShowProgressAnimation = false;
      this.Switch4Check.ShowProgressAnimationVertical = false;
      this.Switch4Check.Size = new System.Drawing.Size(16, 16);
      this.Switch4Check.TabIndex = 3;
      this.Switch4Check.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.Switch4Check.TextMargin = 2;
      this.Switch4Check.TextXOffset = 0;
      this.Switch4Check.TextYOffset = 0;
      this.Switch4Check.ValueChanged += new System.EventHandler(this.UseCheck_ValueChanged);
      // 
      // Switch5Check
      // 
      this.Switch5Check.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.Switch5Check.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.Switch5Check.BackColor = System.Drawing.Color.Transparent;
      this.Switch5Check.ButtonText = "";
      this.Switch5Check.ChangeCheckStateOnClick = true;
      this.Switch5Check.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.Switch5Check.Checked = false;
      this.Switch5Check.CheckSizeOffset = 3;
      this.Switch5Check.Clickable = true;
      this.Switch5Check.EnableCheckability = true;
      this.Switch5Check.EnableHoverAnimation = false;
      this.Switch5Check.EnableMouseButtonActionByKey = true;
      this.Switch5Check.FontSizeScale = 1F;
      this.Switch5Check.HoverAnimationRate = 30;
      this.Switch5Check.IsVirtualDisabled = false;
      this.Switch5Check.Location = new System.Drawing.Point(16, 98);
      this.Switch5Check.Margin = new System.Windows.Forms.Padding(2);
      this.Switch5Check.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.Switch5Check.MediaSymbolYOffset = 0;
      this.Switch5Check.MinimumSize = new System.Drawing.Size(16, 16);
      this.Switch5Check.Name = "Switch5Check";
      this.Switch5Check.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.Switch5Check.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.Switch5Check.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.Switch5Check.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.Switch5Check.OKCheckedColorStart = System.Drawing.Color.Green;
      this.Switch5Check.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.Switch5Check.ProgressAnimationRate = 4;
      this.Switch5Check.ShowFocus = true;
      this.Switch5Check.ShowProgressAnimation = false;
      this.Switch5Check.ShowProgressAnimationVertical = false;
      this.Switch5Check.Size = new System.Drawing.Size(16, 16);
      this.Switch5Check.TabIndex = 4;
      this.Switch5Check.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.Switch5Check.TextMargin = 2;
      this.Switch5Check.TextXOffset = 0;
      this.Switch5Check.TextYOffset = 0;
      this.Switch5Check.ValueChanged += new System.EventHandler(this.UseCheck_ValueChanged);
      // 
      // Switch6Check
      // 
      this.Switch6Check.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.Switch6Check.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.Switch6Check.BackColor = System.Drawing.Color.Transparent;
      this.Switch6Check.ButtonText = "";
      this.Switch6Check.ChangeCheckStateOnClick = true;
      this.Switch6Check.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.Switch6Check.Checked = false;
      this.Switch6Check.CheckSizeOffset = 3;
      this.Switch6Check.Clickable = true;
      this.Switch6Check.EnableCheckability = true;
      this.Switch6Check.EnableHoverAnimation = false;
      this.Switch6Check.EnableMouseButtonActionByKey = true;
      this.Switch6Check.FontSizeScale = 1F;
      this.Switch6Check.HoverAnimationRate = 30;
      this.Switch6Check.IsVirtualDisabled = false;
      this.Switch6Check.Location = new System.Drawing.Point(16, 118);
      this.Switch6Check.Margin = new System.Windows.Forms.Padding(2);
      this.Switch6Check.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.Switch6Check.MediaSymbolYOffset = 0;
      this.Switch6Check.MinimumSize = new System.Drawing.Size(16, 16);
      this.Switch6Check.Name = "Switch6Check";
      this.Switch6Check.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.Switch6Check.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.Switch6Check.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.Switch6Check.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.Switch6Check.OKCheckedColorStart = System.Drawing.Color.Green;
      this.Switch6Check.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.Switch6Check.ProgressAnimationRate = 4;
      this.Switch6Check.ShowFocus = true;
      this.Switch6Check.ShowProgressAnimation = false;
      this.Switch6Check.ShowProgressAnimationVertical = false;
      this.Switch6Check.Size = new System.Drawing.Size(16, 16);
      this.Switch6Check.TabIndex = 5;
      this.Switch6Check.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.Switch6Check.TextMargin = 2;
      this.Switch6Check.TextXOffset = 0;
      this.Switch6Check.TextYOffset = 0;
      this.Switch6Check.ValueChanged += new System.EventHandler(this.UseCheck_ValueChanged);
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(6, 133);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(138, 13);
      this.label6.TabIndex = 5;
      this.label6.Text = "Switch 6   ---------------------------";
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(6, 113);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(138, 13);
      this.label7.TabIndex = 4;
      this.label7.Text = "Switch 5   ---------------------------";
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Location = new System.Drawing.Point(6, 93);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(138, 13);
      this.label9.TabIndex = 3;
      this.label9.Text = "Switch 4   ---------------------------";
      // 
      // label16
      // 
      this.label16.AutoSize = true;
      this.label16.Location = new System.Drawing.Point(6, 73);
      this.label16.Name = "label16";
      this.label16.Size = new System.Drawing.Size(138, 13);
      this.label16.TabIndex = 2;
      this.label16.Text = "Switch 3   ---------------------------";
      // 
      // label18
      // 
      this.label18.AutoSize = true;
      this.label18.Location = new System.Drawing.Point(6, 53);
      this.label18.Name = "label18";
      this.label18.Size = new System.Drawing.Size(138, 13);
      this.label18.TabIndex = 1;
      this.label18.Text = "Switch 2   ---------------------------";
      // 
      // label20
      // 
      this.label20.AutoSize = true;
      this.label20.Location = new System.Drawing.Point(6, 33);
      this.label20.Name = "label20";
      this.label20.Size = new System.Drawing.Size(138, 13);
      this.label20.TabIndex = 0;
      this.label20.Text = "Switch 1   ---------------------------";
      // 
      // InvertOut1Check
      // 
      this.InvertOut1Check.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.InvertOut1Check.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.InvertOut1Check.BackColor = System.Drawing.Color.Transparent;
      this.InvertOut1Check.ButtonText = "";
      this.InvertOut1Check.ChangeCheckStateOnClick = true;
      this.InvertOut1Check.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.InvertOut1Check.Checked = false;
      this.InvertOut1Check.CheckSizeOffset = 3;
      this.InvertOut1Check.Clickable = true;
      this.InvertOut1Check.EnableCheckability = true;
      this.InvertOut1Check.EnableHoverAnimation = false;
      this.InvertOut1Check.EnableMouseButtonActionByKey = true;
      this.InvertOut1Check.FontSizeScale = 1F;
      this.InvertOut1Check.HoverAnimationRate = 30;
      this.InvertOut1Check.IsVirtualDisabled = false;
      this.InvertOut1Check.Location = new System.Drawing.Point(16, 18);
      this.InvertOut1Check.Margin = new System.Windows.Forms.Padding(2);
      this.InvertOut1Check.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.InvertOut1Check.MediaSymbolYOffset = 0;
      this.InvertOut1Check.MinimumSize = new System.Drawing.Size(16, 16);
      this.InvertOut1Check.Name = "InvertOut1Check";
      this.InvertOut1Check.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.InvertOut1Check.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.InvertOut1Check.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.InvertOut1Check.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.InvertOut1Check.OKCheckedColorStart = System.Drawing.Color.Green;
      this.InvertOut1Check.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.InvertOut1Check.ProgressAnimationRate = 4;
      this.InvertOut1Check.ShowFocus = true;
      this.InvertOut1Check.ShowProgressAnimation = false;
      this.InvertOut1Check.ShowProgressAnimationVertical = false;
      this.InvertOut1Check.Size = new System.Drawing.Size(16, 16);
      this.InvertOut1Check.TabIndex = 0;
      this.InvertOut1Check.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.InvertOut1Check.TextMargin = 2;
      this.InvertOut1Check.TextXOffset = 0;
      this.InvertOut1Check.TextYOffset = 0;
      // 
      // InvertOut2Check
      // 
      this.InvertOut2Check.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.InvertOut2Check.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.InvertOut2Check.BackColor = System.Drawing.Color.Transparent;
      this.InvertOut2Check.ButtonText = "";
      this.InvertOut2Check.ChangeCheckStateOnClick = true;
      this.InvertOut2Check.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.InvertOut2Check.Checked = false;
      this.InvertOut2Check.CheckSizeOffset = 3;
      this.InvertOut2Check.Clickable = true;
      this.InvertOut2Check.EnableCheckability = true;
      this.InvertOut2Check.EnableHoverAnimation = false;
      this.InvertOut2Check.EnableMouseButtonActionByKey = true;
      this.InvertOut2Check.FontSizeScale = 1F;
      this.InvertOut2Check.HoverAnimationRate = 30;
      this.InvertOut2Check.IsVirtualDisabled = false;
      this.InvertOut2Check.Location = new System.Drawing.Point(16, 38);
      this.InvertOut2Check.Margin = new System.Windows.Forms.Padding(2);
      this.InvertOut2Check.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.InvertOut2Check.MediaSymbolYOffset = 0;
      this.InvertOut2Check.MinimumSize = new System.Drawing.Size(16, 16);
      this.InvertOut2Check.Name = "InvertOut2Check";
      this.InvertOut2Check.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.InvertOut2Check.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.InvertOut2Check.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.InvertOut2Check.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.InvertOut2Check.OKCheckedColorStart = System.Drawing.Color.Green;
      this.InvertOut2Check.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.InvertOut2Check.ProgressAnimationRate = 4;
      this.InvertOut2Check.ShowFocus = true;
      this.InvertOut2Check.ShowProgressAnimation = false;
      this.InvertOut2Check.ShowProgressAnimationVertical = false;
      this.InvertOut2Check.Size = new System.Drawing.Size(16, 16);
      this.InvertOut2Check.TabIndex = 1;
      this.InvertOut2Check.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.InvertOut2Check.TextMargin = 2;
      this.InvertOut2Check.TextXOffset = 0;
      this.InvertOut2Check.TextYOffset = 0;
      // 
      // InvertOut3Check
      // 
      this.InvertOut3Check.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.InvertOut3Check.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.InvertOut3Check.BackColor = System.Drawing.Color.Transparent;
      this.InvertOut3Check.ButtonText = "";
      this.InvertOut3Check.ChangeCheckStateOnClick = true;
      this.InvertOut3Check.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.InvertOut3Check.Checked = false;
      this.InvertOut3Check.CheckSizeOffset = 3;
      this.InvertOut3Check.Clickable = true;
      this.InvertOut3Check.EnableCheckability = true;
      this.InvertOut3Check.EnableHoverAnimation = false;
      this.InvertOut3Check.EnableMouseButtonActionByKey = true;
      this.InvertOut3Check.FontSizeScale = 1F;
      this.InvertOut3Check.HoverAnimationRate = 30;
      this.InvertOut3Check.IsVirtualDisabled = false;
      this.InvertOut3Check.Location = new System.Drawing.Point(16, 58);
      this.InvertOut3Check.Margin = new System.Windows.Forms.Padding(2);
      this.InvertOut3Check.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.InvertOut3Check.MediaSymbolYOffset = 0;
      this.InvertOut3Check.MinimumSize = new System.Drawing.Size(16, 16);
      this.InvertOut3Check.Name = "InvertOut3Check";
      this.InvertOut3Check.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.InvertOut3Check.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.InvertOut3Check.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.InvertOut3Check.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.InvertOut3Check.OKCheckedColorStart = System.Drawing.Color.Green;
      this.InvertOut3Check.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.InvertOut3Check.ProgressAnimationRate = 4;
      this.InvertOut3Check.ShowFocus = true;
      this.InvertOut3Check.ShowProgressAnimation = false;
      this.InvertOut3Check.ShowProgressAnimationVertical = false;
      this.InvertOut3Check.Size = new System.Drawing.Size(16, 16);
      this.InvertOut3Check.TabIndex = 2;
      this.InvertOut3Check.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.InvertOut3Check.TextMargin = 2;
      this.InvertOut3Check.TextXOffset = 0;
      this.InvertOut3Check.TextYOffset = 0;
      // 
      // InvertOut4Check
      // 
      this.InvertOut4Check.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.InvertOut4Check.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.InvertOut4Check.BackColor = System.Drawing.Color.Transparent;
      this.InvertOut4Check.ButtonText = "";
      this.InvertOut4Check.ChangeCheckStateOnClick = true;
      this.InvertOut4Check.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.InvertOut4Check.Checked = false;
      this.InvertOut4Check.CheckSizeOffset = 3;
      this.InvertOut4Check.Clickable = true;
      this.InvertOut4Check.EnableCheckability = true;
      this.InvertOut4Check.EnableHoverAnimation = false;
      this.InvertOut4Check.EnableMouseButtonActionByKey = true;
      this.InvertOut4Check.FontSizeScale = 1F;
      this.InvertOut4Check.HoverAnimationRate = 30;
      this.InvertOut4Check.IsVirtualDisabled = false;
      this.InvertOut4Check.Location = new System.Drawing.Point(16, 78);
      this.InvertOut4Check.Margin = new System.Windows.Forms.Padding(2);
      this.InvertOut4Check.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.InvertOut4Check.MediaSymbolYOffset = 0;
      this.InvertOut4Check.MinimumSize = new System.Drawing.Size(16, 16);
      this.InvertOut4Check.Name = "InvertOut4Check";
      this.InvertOut4Check.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.InvertOut4Check.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.InvertOut4Check.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.InvertOut4Check.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.InvertOut4Check.OKCheckedColorStart = System.Drawing.Color.Green;
      this.InvertOut4Check.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.InvertOut4Check.ProgressAnimationRate = 4;
      this.InvertOut4Check.ShowFocus = true;
      this.InvertOut4Check.ShowProgressAnimation = false;
      this.InvertOut4Check.ShowProgressAnimationVertical = false;
      this.InvertOut4Check.Size = new System.Drawing.Size(16, 16);
      this.InvertOut4Check.TabIndex = 3;
      this.InvertOut4Check.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.InvertOut4Check.TextMargin = 2;
      this.InvertOut4Check.TextXOffset = 0;
      this.InvertOut4Check.TextYOffset = 0;
      // 
      // ACPowerCheck
      // 
      this.ACPowerCheck.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.ACPowerCheck.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.ACPowerCheck.BackColor = System.Drawing.Color.Transparent;
      this.ACPowerCheck.ButtonText = "";
      this.ACPowerCheck.ChangeCheckStateOnClick = true;
      this.ACPowerCheck.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.ACPowerCheck.Checked = false;
      this.ACPowerCheck.CheckSizeOffset = 3;
      this.ACPowerCheck.Clickable = true;
      this.ACPowerCheck.EnableCheckability = true;
      this.ACPowerCheck.EnableHoverAnimation = false;
      this.ACPowerCheck.EnableMouseButtonActionByKey = true;
      this.ACPowerCheck.FontSizeScale = 1F;
      this.ACPowerCheck.HoverAnimationRate = 30;
      this.ACPowerCheck.IsVirtualDisabled = false;
      this.ACPowerCheck.Location = new System.Drawing.Point(168, 24);
      this.ACPowerCheck.Margin = new System.Windows.Forms.Padding(2);
      this.ACPowerCheck.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.ACPowerCheck.MediaSymbolYOffset = 0;
      this.ACPowerCheck.MinimumSize = new System.Drawing.Size(16, 16);
      this.ACPowerCheck.Name = "ACPowerCheck";
      this.ACPowerCheck.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.ACPowerCheck.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.ACPowerCheck.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.ACPowerCheck.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.ACPowerCheck.OKCheckedColorStart = System.Drawing.Color.Green;
      this.ACPowerCheck.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.ACPowerCheck.ProgressAnimationRate = 4;
      this.ACPowerCheck.ShowFocus = true;
      this.ACPowerCheck.ShowProgressAnimation = false;
      this.ACPowerCheck.ShowProgressAnimationVertical = false;
      this.ACPowerCheck.Size = new System.Drawing.Size(16, 16);
      this.ACPowerCheck.TabIndex = 1;
      this.ACPowerCheck.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.ACPowerCheck.TextMargin = 2;
      this.ACPowerCheck.TextXOffset = 0;
      this.ACPowerCheck.TextYOffset = 0;
      this.ACPowerCheck.ValueChanged += new System.EventHandler(this.ACPowerCheck_ValueChanged);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(11, 24);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(149, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "AC in   ------------------------------------";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(38, 11);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(122, 13);
      this.label2.TabIndex = 1;
      this.label2.Text = "Use automatic switching";
      // 
      // AutomaticCheck
      // 
      this.AutomaticCheck.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.AutomaticCheck.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.AutomaticCheck.BackColor = System.Drawing.Color.Transparent;
      this.AutomaticCheck.ButtonText = "";
      this.AutomaticCheck.ChangeCheckStateOnClick = true;
      this.AutomaticCheck.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.AutomaticCheck.Checked = false;
      this.AutomaticCheck.CheckSizeOffset = 3;
      this.AutomaticCheck.Clickable = true;
      this.AutomaticCheck.EnableCheckability = true;
      this.AutomaticCheck.EnableHoverAnimation = false;
      this.AutomaticCheck.EnableMouseButtonActionByKey = true;
      this.AutomaticCheck.FontSizeScale = 1F;
      this.AutomaticCheck.HoverAnimationRate = 30;
      this.AutomaticCheck.IsVirtualDisabled = false;
      this.AutomaticCheck.Location = new System.Drawing.Point(17, 11);
      this.AutomaticCheck.Margin = new System.Windows.Forms.Padding(2);
      this.AutomaticCheck.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.AutomaticCheck.MediaSymbolYOffset = 0;
      this.AutomaticCheck.MinimumSize = new System.Drawing.Size(16, 16);
      this.AutomaticCheck.Name = "AutomaticCheck";
      this.AutomaticCheck.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.AutomaticCheck.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.AutomaticCheck.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.AutomaticCheck.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.AutomaticCheck.OKCheckedColorStart = System.Drawing.Color.Green;
      this.AutomaticCheck.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.AutomaticCheck.ProgressAnimationRate = 4;
      this.AutomaticCheck.ShowFocus = true;
      this.AutomaticCheck.ShowProgressAnimation = false;
      this.AutomaticCheck.ShowProgressAnimationVertical = false;
      this.AutomaticCheck.Size = new System.Drawing.Size(16, 16);
      this.AutomaticCheck.TabIndex = 0;
      this.AutomaticCheck.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.AutomaticCheck.TextMargin = 2;
      this.AutomaticCheck.TextXOffset = 0;
      this.AutomaticCheck.TextYOffset = 0;
      this.AutomaticCheck.ValueChanged += new System.EventHandler(this.AutomaticCheck_ValueChanged);
      // 
      // ExternalPowerGroup
      // 
      this.ExternalPowerGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.ExternalPowerGroup.ClipBoxLength = 7;
      this.ExternalPowerGroup.Controls.Add(this.label4);
      this.ExternalPowerGroup.Controls.Add(this.label1);
      this.ExternalPowerGroup.Controls.Add(this.DCPowerCheck);
      this.ExternalPowerGroup.Controls.Add(this.ACPowerCheck);
      this.ExternalPowerGroup.FullBoxDrawing = true;
      this.ExternalPowerGroup.Location = new System.Drawing.Point(12, 36);
      this.ExternalPowerGroup.MinimumSize = new System.Drawing.Size(16, 8);
      this.ExternalPowerGroup.Name = "ExternalPowerGroup";
      this.ExternalPowerGroup.Size = new System.Drawing.Size(264, 70);
      this.ExternalPowerGroup.TabIndex = 2;
      this.ExternalPowerGroup.TabStop = false;
      this.ExternalPowerGroup.Text = "DUT power switch   (\"DC in\" ProbitLab2 only)";
      this.ExternalPowerGroup.TitleMiddlePosition = false;
      this.ExternalPowerGroup.TitleVerticalOffset = 0;
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(11, 44);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(150, 13);
      this.label4.TabIndex = 2;
      this.label4.Text = "DC in   ------------------------------------";
      // 
      // DCPowerCheck
      // 
      this.DCPowerCheck.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
      this.DCPowerCheck.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
      this.DCPowerCheck.BackColor = System.Drawing.Color.Transparent;
      this.DCPowerCheck.ButtonText = "";
      this.DCPowerCheck.ChangeCheckStateOnClick = true;
      this.DCPowerCheck.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NeutralRunning;
      this.DCPowerCheck.Checked = false;
      this.DCPowerCheck.CheckSizeOffset = 3;
      this.DCPowerCheck.Clickable = true;
      this.DCPowerCheck.EnableCheckability = true;
      this.DCPowerCheck.EnableHoverAnimation = false;
      this.DCPowerCheck.EnableMouseButtonActionByKey = true;
      this.DCPowerCheck.FontSizeScale = 1F;
      this.DCPowerCheck.HoverAnimationRate = 30;
      this.DCPowerCheck.IsVirtualDisabled = false;
      this.DCPowerCheck.Location = new System.Drawing.Point(168, 44);
      this.DCPowerCheck.Margin = new System.Windows.Forms.Padding(2);
      this.DCPowerCheck.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.PLAYBACK_IDLE;
      this.DCPowerCheck.MediaSymbolYOffset = 0;
      this.DCPowerCheck.MinimumSize = new System.Drawing.Size(16, 16);
      this.DCPowerCheck.Name = "DCPowerCheck";
      this.DCPowerCheck.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
      this.DCPowerCheck.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
      this.DCPowerCheck.NotOKCheckedColorStart = System.Drawing.Color.Red;
      this.DCPowerCheck.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
      this.DCPowerCheck.OKCheckedColorStart = System.Drawing.Color.Green;
      this.DCPowerCheck.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
      this.DCPowerCheck.ProgressAnimationRate = 4;
      this.DCPowerCheck.ShowFocus = true;
      this.DCPowerCheck.ShowProgressAnimation = false;
      this.DCPowerCheck.ShowProgressAnimationVertical = false;
      this.DCPowerCheck.Size = new System.Drawing.Size(16, 16);
      this.DCPowerCheck.TabIndex = 3;
      this.DCPowerCheck.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.DCPowerCheck.TextMargin = 2;
      this.DCPowerCheck.TextXOffset = 0;
      this.DCPowerCheck.TextYOffset = 0;
      this.DCPowerCheck.ValueChanged += new System.EventHandler(this.DCPowerCheck_ValueChanged);
      // 
      // DigitalOutsGroup
      // 
      this.DigitalOutsGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.DigitalOutsGroup.ClipBoxLength = 7;
      this.DigitalOutsGroup.Controls.Add(this.cGroupBox6);
      this.DigitalOutsGroup.Controls.Add(this.label10);
      this.DigitalOutsGroup.Controls.Add(this.cGroupBox5);
      this.DigitalOutsGroup.Controls.Add(this.label11);
      this.DigitalOutsGroup.Controls.Add(this.label13);
      this.DigitalOutsGroup.Controls.Add(this.label12);
      this.DigitalOutsGroup.FullBoxDrawing = true;
      this.DigitalOutsGroup.Location = new System.Drawing.Point(12, 288);
      this.DigitalOutsGroup.MinimumSize = new System.Drawing.Size(16, 8);
      this.DigitalOutsGroup.Name = "DigitalOutsGroup";
      this.DigitalOutsGroup.Size = new System.Drawing.Size(264, 131);
      this.DigitalOutsGroup.TabIndex = 4;
      this.DigitalOutsGroup.TabStop = false;
      this.DigitalOutsGroup.Text = "Digital outs   (ProbitLab2 only)";
      this.DigitalOutsGroup.TitleMiddlePosition = false;
      this.DigitalOutsGroup.TitleVerticalOffset = 0;
      // 
      // cGroupBox6
      // 
      this.cGroupBox6.ClipBoxLength = 7;
      this.cGroupBox6.Controls.Add(this.InvertOut1Check);
      this.cGroupBox6.Controls.Add(this.InvertOut4Check);
      this.cGroupBox6.Controls.Add(this.InvertOut2Check);
      this.cGroupBox6.Controls.Add(this.InvertOut3Check);
      this.cGroupBox6.FullBoxDrawing = true;
      this.cGroupBox6.Location = new System.Drawing.Point(206, 16);
      this.cGroupBox6.MinimumSize = new System.Drawing.Size(16, 8);
      this.cGroupBox6.Name = "cGroupBox6";
      this.cGroupBox6.Size = new System.Drawing.Size(48, 104);
      this.cGroupBox6.TabIndex = 5;
      this.cGroupBox6.TabStop = false;
      this.cGroupBox6.Text = "invert";
      this.cGroupBox6.TitleMiddlePosition = false;
      this.cGroupBox6.TitleVerticalOffset = 0;
      // 
      // cGroupBox5
      // 
      this.cGroupBox5.ClipBoxLength = 7;
      this.cGroupBox5.Controls.Add(this.Out1Check);
      this.cGroupBox5.Controls.Add(this.Out4Check);
      this.cGroupBox5.Controls.Add(this.Out2Check);
      this.cGroupBox5.Controls.Add(this.Out3Check);
      this.cGroupBox5.FullBoxDrawing = true;
      this.cGroupBox5.Location = new System.Drawing.Point(152, 16);
      this.cGroupBox5.MinimumSize = new System.Drawing.Size(16, 8);
      this.cGroupBox5.Name = "cGroupBox5";
      this.cGroupBox5.Size = new System.Drawing.Size(48, 104);
      this.cGroupBox5.TabIndex = 4;
      this.cGroupBox5.TabStop = false;
      this.cGroupBox5.Text = "use";
      this.cGroupBox5.TitleMiddlePosition = false;
      this.cGroupBox5.TitleVerticalOffset = 0;
      // 
      // cSwitchMapperEditorForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(288, 462);
      this.ControlBox = false;
      this.Controls.Add(this.DigitalOutsGroup);
      this.Controls.Add(this.ExternalPowerGroup);
      this.Controls.Add(this.AutomaticCheck);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.DigitalSwitchesGroup);
      this.Controls.Add(this.CancelBtn);
      this.Controls.Add(this.OKBtn);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Location = new System.Drawing.Point(0, 0);
      this.MaximizeBox = false;
      this.MaximumSize = new System.Drawing.Size(300, 500);
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(300, 500);
      this.Name = "cSwitchMapperEditorForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Switch Mapper Editor";
      this.TopMost = true;
      this.DigitalSwitchesGroup.ResumeLayout(false);
      this.DigitalSwitchesGroup.PerformLayout();
      this.cGroupBox2.ResumeLayout(false);
      this.cGroupBox1.ResumeLayout(false);
      this.ExternalPowerGroup.ResumeLayout(false);
      this.ExternalPowerGroup.PerformLayout();
      this.DigitalOutsGroup.ResumeLayout(false);
      this.DigitalOutsGroup.PerformLayout();
      this.cGroupBox6.ResumeLayout(false);
      this.cGroupBox5.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private SkinDesign.PelvoLia.Button.cButton OKBtn;
    private SkinDesign.PelvoLia.Button.cButton CancelBtn;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label10;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox Out4Check;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox Out3Check;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox Out2Check;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox Out1Check;
    private SkinDesign.PelvoLia.GroupBox.cGroupBox DigitalSwitchesGroup;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.Label label20;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox Switch6Check;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox Switch5Check;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox Switch4Check;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox Switch3Check;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox Switch2Check;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox Switch1Check;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox ACPowerCheck;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox AutomaticCheck;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox InvertSwitch6Check;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox InvertSwitch5Check;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox InvertOut4Check;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox InvertSwitch4Check;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox InvertSwitch3Check;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox InvertOut3Check;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox InvertSwitch2Check;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox InvertOut2Check;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox InvertSwitch1Check;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox InvertOut1Check;
    private SkinDesign.PelvoLia.GroupBox.cGroupBox cGroupBox1;
    private SkinDesign.PelvoLia.GroupBox.cGroupBox cGroupBox2;
    private SkinDesign.PelvoLia.GroupBox.cGroupBox ExternalPowerGroup;
    private System.Windows.Forms.Label label4;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox DCPowerCheck;
    private SkinDesign.PelvoLia.GroupBox.cGroupBox DigitalOutsGroup;
    private SkinDesign.PelvoLia.GroupBox.cGroupBox cGroupBox6;
    private SkinDesign.PelvoLia.GroupBox.cGroupBox cGroupBox5;

    private SequenceWrapper.cSwitchMapper m_switch_mapper = new SequenceWrapper.cSwitchMapper(false);
  }
}
