namespace ProbitBench.Mediator2.Controls
{
   internal partial class cMediatorQueryControl
   {
      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.ButtonSceneLevel = new SkinDesign.PelvoLia.Button.cButton();
         this.cb_Group_15 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
         this.cb_Group_14 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
         this.cb_Group_13 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
         this.cb_Group_12 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
         this.cb_Group_11 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
         this.cb_Group_10 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
         this.cb_Group_9 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
         this.cb_Group_8 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
         this.cb_Group_7 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
         this.cb_Group_6 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
         this.cb_Group_5 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
         this.cb_Group_4 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
         this.cb_Group_3 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
         this.cb_Group_2 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
         this.cb_Group_1 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
         this.cb_Group_0 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
         this.TextBoxManufacturerMode = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxOperatingMode = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxLightSourceType = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxScene15 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxExtendedFadeTime2 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxScene7 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxScene14 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxScene6 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxScene13 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxScene5 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxScene12 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxScene4 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxScene11 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxScene3 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxScene10 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxScene2 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxScene9 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxScene1 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxScene8 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxScene0 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxExtendedFadeTime = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxExtendedFadeTime1 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxFadeRate = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxFadeTime = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxSystemFailureLevel = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxPowerOnLevel = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxMaxLevel = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxMinLevel = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxPhysicalMin = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxNextDeviceType = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxDeviceType = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxVersionNumber = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxRandomAddress = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxMissingShortAddress = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxPowerFailure = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxActualLevel = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.ButtonManufacturerMode = new SkinDesign.PelvoLia.Button.cButton();
         this.ButtonOperatingMode = new SkinDesign.PelvoLia.Button.cButton();
         this.ButtonLightSourceType = new SkinDesign.PelvoLia.Button.cButton();
         this.ButtonExtendedFadeTime = new SkinDesign.PelvoLia.Button.cButton();
         this.ButtonFadeTimeRate = new SkinDesign.PelvoLia.Button.cButton();
         this.ButtonSystemFailureLevel = new SkinDesign.PelvoLia.Button.cButton();
         this.ButtonPowerOnLevel = new SkinDesign.PelvoLia.Button.cButton();
         this.TextBoxDTR2 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxDTR1 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxDTR0 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.ButtonMaxLevel = new SkinDesign.PelvoLia.Button.cButton();
         this.TextBoxResetState = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.ButtonMinLevel = new SkinDesign.PelvoLia.Button.cButton();
         this.TextBoxLimitError = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.ButtonPhysicalMin = new SkinDesign.PelvoLia.Button.cButton();
         this.ButtonNextDeviceType = new SkinDesign.PelvoLia.Button.cButton();
         this.ButtonDeviceType = new SkinDesign.PelvoLia.Button.cButton();
         this.TextBoxLampPowerOn = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.ButtonVersionNumber = new SkinDesign.PelvoLia.Button.cButton();
         this.TextBoxControlGearFailure = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.TextBoxLampFailure = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.ButtonGroup = new SkinDesign.PelvoLia.Button.cButton();
         this.ButtonRandomAddress = new SkinDesign.PelvoLia.Button.cButton();
         this.TextBoxControlGearPresent = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.ButtonMissingShortAddress = new SkinDesign.PelvoLia.Button.cButton();
         this.ButtonPowerFailure = new SkinDesign.PelvoLia.Button.cButton();
         this.ButtonActualLevel = new SkinDesign.PelvoLia.Button.cButton();
         this.TextBoxStatus = new PelvoLia.MediatorTextBox.cMediatorTextBox();
         this.ButtonDTR = new SkinDesign.PelvoLia.Button.cButton();
         this.ButtonResetState = new SkinDesign.PelvoLia.Button.cButton();
         this.ButtonLimitError = new SkinDesign.PelvoLia.Button.cButton();
         this.ButtonControlgearFailure = new SkinDesign.PelvoLia.Button.cButton();
         this.ButtonLampPowerOn = new SkinDesign.PelvoLia.Button.cButton();
         this.ButtonLampFailure = new SkinDesign.PelvoLia.Button.cButton();
         this.ButtonControlGearPresent = new SkinDesign.PelvoLia.Button.cButton();
         this.ButtonStatus = new SkinDesign.PelvoLia.Button.cButton();
         this.QueryAllBtn = new SkinDesign.PelvoLia.Button.cButton();
         this.SuspendLayout();
         // 
         // ButtonSceneLevel
         // 
         this.ButtonSceneLevel.BackColor = System.Drawing.Color.Transparent;
         this.ButtonSceneLevel.ButtonText = "Scene Levels";
         this.ButtonSceneLevel.Clickable = true;
         this.ButtonSceneLevel.EnableHoverAnimation = false;
         this.ButtonSceneLevel.EnableMouseButtonActionByKey = true;
         this.ButtonSceneLevel.FontSizeScale = 1F;
         this.ButtonSceneLevel.HoverAnimationRate = 30;
         this.ButtonSceneLevel.IsVirtualDisabled = false;
         this.ButtonSceneLevel.Location = new System.Drawing.Point(4, 312);
         this.ButtonSceneLevel.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonSceneLevel.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonSceneLevel.Name = "ButtonSceneLevel";
         this.ButtonSceneLevel.ProgressAnimationRate = 4;
         this.ButtonSceneLevel.ShowFocus = true;
         this.ButtonSceneLevel.ShowProgressAnimation = false;
         this.ButtonSceneLevel.ShowProgressAnimationVertical = false;
         this.ButtonSceneLevel.Size = new System.Drawing.Size(76, 52);
         this.ButtonSceneLevel.TabIndex = 47;
         this.ButtonSceneLevel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonSceneLevel.TextMargin = 4;
         this.ButtonSceneLevel.TextXOffset = 0;
         this.ButtonSceneLevel.TextYOffset = 0;
         this.ButtonSceneLevel.Click += new System.EventHandler(this.ButtonSceneLevel_Click);
         this.ButtonSceneLevel.DoubleClick += new System.EventHandler(this.ButtonSceneLevel_Click);
         // 
         // cb_Group_15
         // 
         this.cb_Group_15.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
         this.cb_Group_15.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
         this.cb_Group_15.BackColor = System.Drawing.Color.Transparent;
         this.cb_Group_15.ButtonText = "15";
         this.cb_Group_15.ChangeCheckStateOnClick = false;
         this.cb_Group_15.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.GroupTab;
         this.cb_Group_15.Checked = false;
         this.cb_Group_15.CheckSizeOffset = 0;
         this.cb_Group_15.Clickable = true;
         this.cb_Group_15.EnableCheckability = true;
         this.cb_Group_15.EnableHoverAnimation = false;
         this.cb_Group_15.EnableMouseButtonActionByKey = true;
         this.cb_Group_15.FontSizeScale = 0.79F;
         this.cb_Group_15.HoverAnimationRate = 30;
         this.cb_Group_15.IsVirtualDisabled = false;
         this.cb_Group_15.Location = new System.Drawing.Point(364, 102);
         this.cb_Group_15.Margin = new System.Windows.Forms.Padding(2);
         this.cb_Group_15.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Deactivated;
         this.cb_Group_15.MediaSymbolYOffset = 0;
         this.cb_Group_15.MinimumSize = new System.Drawing.Size(23, 10);
         this.cb_Group_15.Name = "cb_Group_15";
         this.cb_Group_15.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
         this.cb_Group_15.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
         this.cb_Group_15.NotOKCheckedColorStart = System.Drawing.Color.Red;
         this.cb_Group_15.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
         this.cb_Group_15.OKCheckedColorStart = System.Drawing.Color.Green;
         this.cb_Group_15.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
         this.cb_Group_15.ProgressAnimationRate = 4;
         this.cb_Group_15.ShowFocus = true;
         this.cb_Group_15.ShowProgressAnimation = false;
         this.cb_Group_15.ShowProgressAnimationVertical = false;
         this.cb_Group_15.Size = new System.Drawing.Size(36, 10);
         this.cb_Group_15.TabIndex = 23;
         this.cb_Group_15.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.cb_Group_15.TextMargin = 2;
         this.cb_Group_15.TextXOffset = 0;
         this.cb_Group_15.TextYOffset = 0;
         // 
         // cb_Group_14
         // 
         this.cb_Group_14.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
         this.cb_Group_14.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
         this.cb_Group_14.BackColor = System.Drawing.Color.Transparent;
         this.cb_Group_14.ButtonText = "14";
         this.cb_Group_14.ChangeCheckStateOnClick = false;
         this.cb_Group_14.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.GroupTab;
         this.cb_Group_14.Checked = false;
         this.cb_Group_14.CheckSizeOffset = 0;
         this.cb_Group_14.Clickable = true;
         this.cb_Group_14.EnableCheckability = true;
         this.cb_Group_14.EnableHoverAnimation = false;
         this.cb_Group_14.EnableMouseButtonActionByKey = true;
         this.cb_Group_14.FontSizeScale = 0.79F;
         this.cb_Group_14.HoverAnimationRate = 30;
         this.cb_Group_14.IsVirtualDisabled = false;
         this.cb_Group_14.Location = new System.Drawing.Point(324, 102);
         this.cb_Group_14.Margin = new System.Windows.Forms.Padding(2);
         this.cb_Group_14.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Deactivated;
         this.cb_Group_14.MediaSymbolYOffset = 0;
         this.cb_Group_14.MinimumSize = new System.Drawing.Size(23, 10);
         this.cb_Group_14.Name = "cb_Group_14";
         this.cb_Group_14.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
         this.cb_Group_14.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
         this.cb_Group_14.NotOKCheckedColorStart = System.Drawing.Color.Red;
         this.cb_Group_14.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
         this.cb_Group_14.OKCheckedColorStart = System.Drawing.Color.Green;
         this.cb_Group_14.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
         this.cb_Group_14.ProgressAnimationRate = 4;
         this.cb_Group_14.ShowFocus = true;
         this.cb_Group_14.ShowProgressAnimation = false;
         this.cb_Group_14.ShowProgressAnimationVertical = false;
         this.cb_Group_14.Size = new System.Drawing.Size(36, 10);
         this.cb_Group_14.TabIndex = 22;
         this.cb_Group_14.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.cb_Group_14.TextMargin = 2;
         this.cb_Group_14.TextXOffset = 0;
         this.cb_Group_14.TextYOffset = 0;
         // 
         // cb_Group_13
         // 
         this.cb_Group_13.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
         this.cb_Group_13.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
         this.cb_Group_13.BackColor = System.Drawing.Color.Transparent;
         this.cb_Group_13.ButtonText = "13";
         this.cb_Group_13.ChangeCheckStateOnClick = false;
         this.cb_Group_13.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.GroupTab;
         this.cb_Group_13.Checked = false;
         this.cb_Group_13.CheckSizeOffset = 0;
         this.cb_Group_13.Clickable = true;
         this.cb_Group_13.EnableCheckability = true;
         this.cb_Group_13.EnableHoverAnimation = false;
         this.cb_Group_13.EnableMouseButtonActionByKey = true;
         this.cb_Group_13.FontSizeScale = 0.79F;
         this.cb_Group_13.HoverAnimationRate = 30;
         this.cb_Group_13.IsVirtualDisabled = false;
         this.cb_Group_13.Location = new System.Drawing.Point(284, 102);
         this.cb_Group_13.Margin = new System.Windows.Forms.Padding(2);
         this.cb_Group_13.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Deactivated;
         this.cb_Group_13.MediaSymbolYOffset = 0;
         this.cb_Group_13.MinimumSize = new System.Drawing.Size(23, 10);
         this.cb_Group_13.Name = "cb_Group_13";
         this.cb_Group_13.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
         this.cb_Group_13.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
         this.cb_Group_13.NotOKCheckedColorStart = System.Drawing.Color.Red;
         this.cb_Group_13.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
         this.cb_Group_13.OKCheckedColorStart = System.Drawing.Color.Green;
         this.cb_Group_13.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
         this.cb_Group_13.ProgressAnimationRate = 4;
         this.cb_Group_13.ShowFocus = true;
         this.cb_Group_13.ShowProgressAnimation = false;
         this.cb_Group_13.ShowProgressAnimationVertical = false;
         this.cb_Group_13.Size = new System.Drawing.Size(36, 10);
         this.cb_Group_13.TabIndex = 21;
         this.cb_Group_13.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.cb_Group_13.TextMargin = 2;
         this.cb_Group_13.TextXOffset = 0;
         this.cb_Group_13.TextYOffset = 0;
         // 
         // cb_Group_12
         // 
         this.cb_Group_12.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
         this.cb_Group_12.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
         this.cb_Group_12.BackColor = System.Drawing.Color.Transparent;
         this.cb_Group_12.ButtonText = "12";
         this.cb_Group_12.ChangeCheckStateOnClick = false;
         this.cb_Group_12.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.GroupTab;
         this.cb_Group_12.Checked = false;
         this.cb_Group_12.CheckSizeOffset = 0;
         this.cb_Group_12.Clickable = true;
         this.cb_Group_12.EnableCheckability = true;
         this.cb_Group_12.EnableHoverAnimation = false;
         this.cb_Group_12.EnableMouseButtonActionByKey = true;
         this.cb_Group_12.FontSizeScale = 0.79F;
         this.cb_Group_12.HoverAnimationRate = 30;
         this.cb_Group_12.IsVirtualDisabled = false;
         this.cb_Group_12.Location = new System.Drawing.Point(244, 102);
         this.cb_Group_12.Margin = new System.Windows.Forms.Padding(2);
         this.cb_Group_12.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Deactivated;
         this.cb_Group_12.MediaSymbolYOffset = 0;
         this.cb_Group_12.MinimumSize = new System.Drawing.Size(23, 10);
         this.cb_Group_12.Name = "cb_Group_12";
         this.cb_Group_12.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
         this.cb_Group_12.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
         this.cb_Group_12.NotOKCheckedColorStart = System.Drawing.Color.Red;
         this.cb_Group_12.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
         this.cb_Group_12.OKCheckedColorStart = System.Drawing.Color.Green;
         this.cb_Group_12.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
         this.cb_Group_12.ProgressAnimationRate = 4;
         this.cb_Group_12.ShowFocus = true;
         this.cb_Group_12.ShowProgressAnimation = false;
         this.cb_Group_12.ShowProgressAnimationVertical = false;
         this.cb_Group_12.Size = new System.Drawing.Size(36, 10);
         this.cb_Group_12.TabIndex = 20;
         this.cb_Group_12.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.cb_Group_12.TextMargin = 2;
         this.cb_Group_12.TextXOffset = 0;
         this.cb_Group_12.TextYOffset = 0;
         // 
         // cb_Group_11
         // 
         this.cb_Group_11.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
         this.cb_Group_11.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
         this.cb_Group_11.BackColor = System.Drawing.Color.Transparent;
         this.cb_Group_11.ButtonText = "11";
         this.cb_Group_11.ChangeCheckStateOnClick = false;
         this.cb_Group_11.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.GroupTab;
         this.cb_Group_11.Checked = false;
         this.cb_Group_11.CheckSizeOffset = 0;
         this.cb_Group_11.Clickable = true;
         this.cb_Group_11.EnableCheckability = true;
         this.cb_Group_11.EnableHoverAnimation = false;
         this.cb_Group_11.EnableMouseButtonActionByKey = true;
         this.cb_Group_11.FontSizeScale = 0.79F;
         this.cb_Group_11.HoverAnimationRate = 30;
         this.cb_Group_11.IsVirtualDisabled = false;
         this.cb_Group_11.Location = new System.Drawing.Point(204, 102);
         this.cb_Group_11.Margin = new System.Windows.Forms.Padding(2);
         this.cb_Group_11.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Deactivated;
         this.cb_Group_11.MediaSymbolYOffset = 0;
         this.cb_Group_11.MinimumSize = new System.Drawing.Size(23, 10);
         this.cb_Group_11.Name = "cb_Group_11";
         this.cb_Group_11.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
         this.cb_Group_11.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
         this.cb_Group_11.NotOKCheckedColorStart = System.Drawing.Color.Red;
         this.cb_Group_11.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
         this.cb_Group_11.OKCheckedColorStart = System.Drawing.Color.Green;
         this.cb_Group_11.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
         this.cb_Group_11.ProgressAnimationRate = 4;
         this.cb_Group_11.ShowFocus = true;
         this.cb_Group_11.ShowProgressAnimation = false;
         this.cb_Group_11.ShowProgressAnimationVertical = false;
         this.cb_Group_11.Size = new System.Drawing.Size(36, 10);
         this.cb_Group_11.TabIndex = 19;
         this.cb_Group_11.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.cb_Group_11.TextMargin = 2;
         this.cb_Group_11.TextXOffset = 0;
         this.cb_Group_11.TextYOffset = 0;
         // 
         // cb_Group_10
         // 
         this.cb_Group_10.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
         this.cb_Group_10.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
         this.cb_Group_10.BackColor = System.Drawing.Color.Transparent;
         this.cb_Group_10.ButtonText = "10";
         this.cb_Group_10.ChangeCheckStateOnClick = false;
         this.cb_Group_10.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.GroupTab;
         this.cb_Group_10.Checked = false;
         this.cb_Group_10.CheckSizeOffset = 0;
         this.cb_Group_10.Clickable = true;
         this.cb_Group_10.EnableCheckability = true;
         this.cb_Group_10.EnableHoverAnimation = false;
         this.cb_Group_10.EnableMouseButtonActionByKey = true;
         this.cb_Group_10.FontSizeScale = 0.79F;
         this.cb_Group_10.HoverAnimationRate = 30;
         this.cb_Group_10.IsVirtualDisabled = false;
         this.cb_Group_10.Location = new System.Drawing.Point(164, 102);
         this.cb_Group_10.Margin = new System.Windows.Forms.Padding(2);
         this.cb_Group_10.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Deactivated;
         this.cb_Group_10.MediaSymbolYOffset = 0;
         this.cb_Group_10.MinimumSize = new System.Drawing.Size(23, 10);
         this.cb_Group_10.Name = "cb_Group_10";
         this.cb_Group_10.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
         this.cb_Group_10.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
         this.cb_Group_10.NotOKCheckedColorStart = System.Drawing.Color.Red;
         this.cb_Group_10.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
         this.cb_Group_10.OKCheckedColorStart = System.Drawing.Color.Green;
         this.cb_Group_10.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
         this.cb_Group_10.ProgressAnimationRate = 4;
         this.cb_Group_10.ShowFocus = true;
         this.cb_Group_10.ShowProgressAnimation = false;
         this.cb_Group_10.ShowProgressAnimationVertical = false;
         this.cb_Group_10.Size = new System.Drawing.Size(36, 10);
         this.cb_Group_10.TabIndex = 18;
         this.cb_Group_10.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.cb_Group_10.TextMargin = 2;
         this.cb_Group_10.TextXOffset = 0;
         this.cb_Group_10.TextYOffset = 0;
         // 
         // cb_Group_9
         // 
         this.cb_Group_9.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
         this.cb_Group_9.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
         this.cb_Group_9.BackColor = System.Drawing.Color.Transparent;
         this.cb_Group_9.ButtonText = "9";
         this.cb_Group_9.ChangeCheckStateOnClick = false;
         this.cb_Group_9.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.GroupTab;
         this.cb_Group_9.Checked = false;
         this.cb_Group_9.CheckSizeOffset = 0;
         this.cb_Group_9.Clickable = true;
         this.cb_Group_9.EnableCheckability = true;
         this.cb_Group_9.EnableHoverAnimation = false;
         this.cb_Group_9.EnableMouseButtonActionByKey = true;
         this.cb_Group_9.FontSizeScale = 0.79F;
         this.cb_Group_9.HoverAnimationRate = 30;
         this.cb_Group_9.IsVirtualDisabled = false;
         this.cb_Group_9.Location = new System.Drawing.Point(124, 102);
         this.cb_Group_9.Margin = new System.Windows.Forms.Padding(2);
         this.cb_Group_9.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Deactivated;
         this.cb_Group_9.MediaSymbolYOffset = 0;
         this.cb_Group_9.MinimumSize = new System.Drawing.Size(23, 10);
         this.cb_Group_9.Name = "cb_Group_9";
         this.cb_Group_9.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
         this.cb_Group_9.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
         this.cb_Group_9.NotOKCheckedColorStart = System.Drawing.Color.Red;
         this.cb_Group_9.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
         this.cb_Group_9.OKCheckedColorStart = System.Drawing.Color.Green;
         this.cb_Group_9.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
         this.cb_Group_9.ProgressAnimationRate = 4;
         this.cb_Group_9.ShowFocus = true;
         this.cb_Group_9.ShowProgressAnimation = false;
         this.cb_Group_9.ShowProgressAnimationVertical = false;
         this.cb_Group_9.Size = new System.Drawing.Size(36, 10);
         this.cb_Group_9.TabIndex = 17;
         this.cb_Group_9.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.cb_Group_9.TextMargin = 2;
         this.cb_Group_9.TextXOffset = 0;
         this.cb_Group_9.TextYOffset = 0;
         // 
         // cb_Group_8
         // 
         this.cb_Group_8.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
         this.cb_Group_8.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
         this.cb_Group_8.BackColor = System.Drawing.Color.Transparent;
         this.cb_Group_8.ButtonText = "8";
         this.cb_Group_8.ChangeCheckStateOnClick = false;
         this.cb_Group_8.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.GroupTab;
         this.cb_Group_8.Checked = false;
         this.cb_Group_8.CheckSizeOffset = 0;
         this.cb_Group_8.Clickable = true;
         this.cb_Group_8.EnableCheckability = true;
         this.cb_Group_8.EnableHoverAnimation = false;
         this.cb_Group_8.EnableMouseButtonActionByKey = true;
         this.cb_Group_8.FontSizeScale = 0.79F;
         this.cb_Group_8.HoverAnimationRate = 30;
         this.cb_Group_8.IsVirtualDisabled = false;
         this.cb_Group_8.Location = new System.Drawing.Point(84, 102);
         this.cb_Group_8.Margin = new System.Windows.Forms.Padding(2);
         this.cb_Group_8.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Deactivated;
         this.cb_Group_8.MediaSymbolYOffset = 0;
         this.cb_Group_8.MinimumSize = new System.Drawing.Size(23, 10);
         this.cb_Group_8.Name = "cb_Group_8";
         this.cb_Group_8.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
         this.cb_Group_8.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
         this.cb_Group_8.NotOKCheckedColorStart = System.Drawing.Color.Red;
         this.cb_Group_8.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
         this.cb_Group_8.OKCheckedColorStart = System.Drawing.Color.Green;
         this.cb_Group_8.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
         this.cb_Group_8.ProgressAnimationRate = 4;
         this.cb_Group_8.ShowFocus = true;
         this.cb_Group_8.ShowProgressAnimation = false;
         this.cb_Group_8.ShowProgressAnimationVertical = false;
         this.cb_Group_8.Size = new System.Drawing.Size(36, 10);
         this.cb_Group_8.TabIndex = 16;
         this.cb_Group_8.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.cb_Group_8.TextMargin = 2;
         this.cb_Group_8.TextXOffset = 0;
         this.cb_Group_8.TextYOffset = 0;
         // 
         // cb_Group_7
         // 
         this.cb_Group_7.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
         this.cb_Group_7.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
         this.cb_Group_7.BackColor = System.Drawing.Color.Transparent;
         this.cb_Group_7.ButtonText = "7";
         this.cb_Group_7.ChangeCheckStateOnClick = false;
         this.cb_Group_7.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.GroupTab;
         this.cb_Group_7.Checked = false;
         this.cb_Group_7.CheckSizeOffset = 0;
         this.cb_Group_7.Clickable = true;
         this.cb_Group_7.EnableCheckability = true;
         this.cb_Group_7.EnableHoverAnimation = false;
         this.cb_Group_7.EnableMouseButtonActionByKey = true;
         this.cb_Group_7.FontSizeScale = 0.79F;
         this.cb_Group_7.HoverAnimationRate = 30;
         this.cb_Group_7.IsVirtualDisabled = false;
         this.cb_Group_7.Location = new System.Drawing.Point(364, 88);
         this.cb_Group_7.Margin = new System.Windows.Forms.Padding(2);
         this.cb_Group_7.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Deactivated;
         this.cb_Group_7.MediaSymbolYOffset = 0;
         this.cb_Group_7.MinimumSize = new System.Drawing.Size(23, 10);
         this.cb_Group_7.Name = "cb_Group_7";
         this.cb_Group_7.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
         this.cb_Group_7.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
         this.cb_Group_7.NotOKCheckedColorStart = System.Drawing.Color.Red;
         this.cb_Group_7.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
         this.cb_Group_7.OKCheckedColorStart = System.Drawing.Color.Green;
         this.cb_Group_7.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
         this.cb_Group_7.ProgressAnimationRate = 4;
         this.cb_Group_7.ShowFocus = true;
         this.cb_Group_7.ShowProgressAnimation = false;
         this.cb_Group_7.ShowProgressAnimationVertical = false;
         this.cb_Group_7.Size = new System.Drawing.Size(36, 10);
         this.cb_Group_7.TabIndex = 15;
         this.cb_Group_7.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.cb_Group_7.TextMargin = 2;
         this.cb_Group_7.TextXOffset = 0;
         this.cb_Group_7.TextYOffset = 0;
         // 
         // cb_Group_6
         // 
         this.cb_Group_6.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
         this.cb_Group_6.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
         this.cb_Group_6.BackColor = System.Drawing.Color.Transparent;
         this.cb_Group_6.ButtonText = "6";
         this.cb_Group_6.ChangeCheckStateOnClick = false;
         this.cb_Group_6.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.GroupTab;
         this.cb_Group_6.Checked = false;
         this.cb_Group_6.CheckSizeOffset = 0;
         this.cb_Group_6.Clickable = true;
         this.cb_Group_6.EnableCheckability = true;
         this.cb_Group_6.EnableHoverAnimation = false;
         this.cb_Group_6.EnableMouseButtonActionByKey = true;
         this.cb_Group_6.FontSizeScale = 0.79F;
         this.cb_Group_6.HoverAnimationRate = 30;
         this.cb_Group_6.IsVirtualDisabled = false;
         this.cb_Group_6.Location = new System.Drawing.Point(324, 88);
         this.cb_Group_6.Margin = new System.Windows.Forms.Padding(2);
         this.cb_Group_6.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Deactivated;
         this.cb_Group_6.MediaSymbolYOffset = 0;
         this.cb_Group_6.MinimumSize = new System.Drawing.Size(23, 10);
         this.cb_Group_6.Name = "cb_Group_6";
         this.cb_Group_6.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
         this.cb_Group_6.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
         this.cb_Group_6.NotOKCheckedColorStart = System.Drawing.Color.Red;
         this.cb_Group_6.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
         this.cb_Group_6.OKCheckedColorStart = System.Drawing.Color.Green;
         this.cb_Group_6.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
         this.cb_Group_6.ProgressAnimationRate = 4;
         this.cb_Group_6.ShowFocus = true;
         this.cb_Group_6.ShowProgressAnimation = false;
         this.cb_Group_6.ShowProgressAnimationVertical = false;
         this.cb_Group_6.Size = new System.Drawing.Size(36, 10);
         this.cb_Group_6.TabIndex = 14;
         this.cb_Group_6.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.cb_Group_6.TextMargin = 2;
         this.cb_Group_6.TextXOffset = 0;
         this.cb_Group_6.TextYOffset = 0;
         // 
         // cb_Group_5
         // 
         this.cb_Group_5.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
         this.cb_Group_5.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
         this.cb_Group_5.BackColor = System.Drawing.Color.Transparent;
         this.cb_Group_5.ButtonText = "5";
         this.cb_Group_5.ChangeCheckStateOnClick = false;
         this.cb_Group_5.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.GroupTab;
         this.cb_Group_5.Checked = false;
         this.cb_Group_5.CheckSizeOffset = 0;
         this.cb_Group_5.Clickable = true;
         this.cb_Group_5.EnableCheckability = true;
         this.cb_Group_5.EnableHoverAnimation = false;
         this.cb_Group_5.EnableMouseButtonActionByKey = true;
         this.cb_Group_5.FontSizeScale = 0.79F;
         this.cb_Group_5.HoverAnimationRate = 30;
         this.cb_Group_5.IsVirtualDisabled = false;
         this.cb_Group_5.Location = new System.Drawing.Point(284, 88);
         this.cb_Group_5.Margin = new System.Windows.Forms.Padding(2);
         this.cb_Group_5.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Deactivated;
         this.cb_Group_5.MediaSymbolYOffset = 0;
         this.cb_Group_5.MinimumSize = new System.Drawing.Size(23, 10);
         this.cb_Group_5.Name = "cb_Group_5";
         this.cb_Group_5.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
         this.cb_Group_5.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
         this.cb_Group_5.NotOKCheckedColorStart = System.Drawing.Color.Red;
         this.cb_Group_5.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
         this.cb_Group_5.OKCheckedColorStart = System.Drawing.Color.Green;
         this.cb_Group_5.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
         this.cb_Group_5.ProgressAnimationRate = 4;
         this.cb_Group_5.ShowFocus = true;
         this.cb_Group_5.ShowProgressAnimation = false;
         this.cb_Group_5.ShowProgressAnimationVertical = false;
         this.cb_Group_5.Size = new System.Drawing.Size(36, 10);
         this.cb_Group_5.TabIndex = 13;
         this.cb_Group_5.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.cb_Group_5.TextMargin = 2;
         this.cb_Group_5.TextXOffset = 0;
         this.cb_Group_5.TextYOffset = 0;
         // 
         // cb_Group_4
         // 
         this.cb_Group_4.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
         this.cb_Group_4.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
         this.cb_Group_4.BackColor = System.Drawing.Color.Transparent;
         this.cb_Group_4.ButtonText = "4";
         this.cb_Group_4.ChangeCheckStateOnClick = false;
         this.cb_Group_4.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.GroupTab;
         this.cb_Group_4.Checked = false;
         this.cb_Group_4.CheckSizeOffset = 0;
         this.cb_Group_4.Clickable = true;
         this.cb_Group_4.EnableCheckability = true;
         this.cb_Group_4.EnableHoverAnimation = false;
         this.cb_Group_4.EnableMouseButtonActionByKey = true;
         this.cb_Group_4.FontSizeScale = 0.79F;
         this.cb_Group_4.HoverAnimationRate = 30;
         this.cb_Group_4.IsVirtualDisabled = false;
         this.cb_Group_4.Location = new System.Drawing.Point(244, 88);
         this.cb_Group_4.Margin = new System.Windows.Forms.Padding(2);
         this.cb_Group_4.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Deactivated;
         this.cb_Group_4.MediaSymbolYOffset = 0;
         this.cb_Group_4.MinimumSize = new System.Drawing.Size(23, 10);
         this.cb_Group_4.Name = "cb_Group_4";
         this.cb_Group_4.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
         this.cb_Group_4.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
         this.cb_Group_4.NotOKCheckedColorStart = System.Drawing.Color.Red;
         this.cb_Group_4.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
         this.cb_Group_4.OKCheckedColorStart = System.Drawing.Color.Green;
         this.cb_Group_4.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
         this.cb_Group_4.ProgressAnimationRate = 4;
         this.cb_Group_4.ShowFocus = true;
         this.cb_Group_4.ShowProgressAnimation = false;
         this.cb_Group_4.ShowProgressAnimationVertical = false;
         this.cb_Group_4.Size = new System.Drawing.Size(36, 10);
         this.cb_Group_4.TabIndex = 12;
         this.cb_Group_4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.cb_Group_4.TextMargin = 2;
         this.cb_Group_4.TextXOffset = 0;
         this.cb_Group_4.TextYOffset = 0;
         // 
         // cb_Group_3
         // 
         this.cb_Group_3.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
         this.cb_Group_3.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
         this.cb_Group_3.BackColor = System.Drawing.Color.Transparent;
         this.cb_Group_3.ButtonText = "3";
         this.cb_Group_3.ChangeCheckStateOnClick = false;
         this.cb_Group_3.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.GroupTab;
         this.cb_Group_3.Checked = false;
         this.cb_Group_3.CheckSizeOffset = 0;
         this.cb_Group_3.Clickable = true;
         this.cb_Group_3.EnableCheckability = true;
         this.cb_Group_3.EnableHoverAnimation = false;
         this.cb_Group_3.EnableMouseButtonActionByKey = true;
         this.cb_Group_3.FontSizeScale = 0.79F;
         this.cb_Group_3.HoverAnimationRate = 30;
         this.cb_Group_3.IsVirtualDisabled = false;
         this.cb_Group_3.Location = new System.Drawing.Point(204, 88);
         this.cb_Group_3.Margin = new System.Windows.Forms.Padding(2);
         this.cb_Group_3.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Deactivated;
         this.cb_Group_3.MediaSymbolYOffset = 0;
         this.cb_Group_3.MinimumSize = new System.Drawing.Size(23, 10);
         this.cb_Group_3.Name = "cb_Group_3";
         this.cb_Group_3.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
         this.cb_Group_3.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
         this.cb_Group_3.NotOKCheckedColorStart = System.Drawing.Color.Red;
         this.cb_Group_3.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
         this.cb_Group_3.OKCheckedColorStart = System.Drawing.Color.Green;
         this.cb_Group_3.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
         this.cb_Group_3.ProgressAnimationRate = 4;
         this.cb_Group_3.ShowFocus = true;
         this.cb_Group_3.ShowProgressAnimation = false;
         this.cb_Group_3.ShowProgressAnimationVertical = false;
         this.cb_Group_3.Size = new System.Drawing.Size(36, 10);
         this.cb_Group_3.TabIndex = 11;
         this.cb_Group_3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.cb_Group_3.TextMargin = 2;
         this.cb_Group_3.TextXOffset = 0;
         this.cb_Group_3.TextYOffset = 0;
         // 
         // cb_Group_2
         // 
         this.cb_Group_2.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
         this.cb_Group_2.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
         this.cb_Group_2.BackColor = System.Drawing.Color.Transparent;
         this.cb_Group_2.ButtonText = "2";
         this.cb_Group_2.ChangeCheckStateOnClick = false;
         this.cb_Group_2.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.GroupTab;
         this.cb_Group_2.Checked = false;
         this.cb_Group_2.CheckSizeOffset = 0;
         this.cb_Group_2.Clickable = true;
         this.cb_Group_2.EnableCheckability = true;
         this.cb_Group_2.EnableHoverAnimation = false;
         this.cb_Group_2.EnableMouseButtonActionByKey = true;
         this.cb_Group_2.FontSizeScale = 0.79F;
         this.cb_Group_2.HoverAnimationRate = 30;
         this.cb_Group_2.IsVirtualDisabled = false;
         this.cb_Group_2.Location = new System.Drawing.Point(164, 88);
         this.cb_Group_2.Margin = new System.Windows.Forms.Padding(2);
         this.cb_Group_2.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Deactivated;
         this.cb_Group_2.MediaSymbolYOffset = 0;
         this.cb_Group_2.MinimumSize = new System.Drawing.Size(23, 10);
         this.cb_Group_2.Name = "cb_Group_2";
         this.cb_Group_2.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
         this.cb_Group_2.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
         this.cb_Group_2.NotOKCheckedColorStart = System.Drawing.Color.Red;
         this.cb_Group_2.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
         this.cb_Group_2.OKCheckedColorStart = System.Drawing.Color.Green;
         this.cb_Group_2.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
         this.cb_Group_2.ProgressAnimationRate = 4;
         this.cb_Group_2.ShowFocus = true;
         this.cb_Group_2.ShowProgressAnimation = false;
         this.cb_Group_2.ShowProgressAnimationVertical = false;
         this.cb_Group_2.Size = new System.Drawing.Size(36, 10);
         this.cb_Group_2.TabIndex = 10;
         this.cb_Group_2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.cb_Group_2.TextMargin = 2;
         this.cb_Group_2.TextXOffset = 0;
         this.cb_Group_2.TextYOffset = 0;
         // 
         // cb_Group_1
         // 
         this.cb_Group_1.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
         this.cb_Group_1.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
         this.cb_Group_1.BackColor = System.Drawing.Color.Transparent;
         this.cb_Group_1.ButtonText = "1";
         this.cb_Group_1.ChangeCheckStateOnClick = false;
         this.cb_Group_1.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.GroupTab;
         this.cb_Group_1.Checked = false;
         this.cb_Group_1.CheckSizeOffset = 0;
         this.cb_Group_1.Clickable = true;
         this.cb_Group_1.EnableCheckability = true;
         this.cb_Group_1.EnableHoverAnimation = false;
         this.cb_Group_1.EnableMouseButtonActionByKey = true;
         this.cb_Group_1.FontSizeScale = 0.79F;
         this.cb_Group_1.HoverAnimationRate = 30;
         this.cb_Group_1.IsVirtualDisabled = false;
         this.cb_Group_1.Location = new System.Drawing.Point(124, 88);
         this.cb_Group_1.Margin = new System.Windows.Forms.Padding(2);
         this.cb_Group_1.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Deactivated;
         this.cb_Group_1.MediaSymbolYOffset = 0;
         this.cb_Group_1.MinimumSize = new System.Drawing.Size(23, 10);
         this.cb_Group_1.Name = "cb_Group_1";
         this.cb_Group_1.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
         this.cb_Group_1.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
         this.cb_Group_1.NotOKCheckedColorStart = System.Drawing.Color.Red;
         this.cb_Group_1.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
         this.cb_Group_1.OKCheckedColorStart = System.Drawing.Color.Green;
         this.cb_Group_1.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
         this.cb_Group_1.ProgressAnimationRate = 4;
         this.cb_Group_1.ShowFocus = true;
         this.cb_Group_1.ShowProgressAnimation = false;
         this.cb_Group_1.ShowProgressAnimationVertical = false;
         this.cb_Group_1.Size = new System.Drawing.Size(36, 10);
         this.cb_Group_1.TabIndex = 9;
         this.cb_Group_1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.cb_Group_1.TextMargin = 2;
         this.cb_Group_1.TextXOffset = 0;
         this.cb_Group_1.TextYOffset = 0;
         // 
         // cb_Group_0
         // 
         this.cb_Group_0.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
         this.cb_Group_0.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
         this.cb_Group_0.BackColor = System.Drawing.Color.Transparent;
         this.cb_Group_0.ButtonText = "0";
         this.cb_Group_0.ChangeCheckStateOnClick = false;
         this.cb_Group_0.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.GroupTab;
         this.cb_Group_0.Checked = false;
         this.cb_Group_0.CheckSizeOffset = 0;
         this.cb_Group_0.Clickable = true;
         this.cb_Group_0.EnableCheckability = true;
         this.cb_Group_0.EnableHoverAnimation = false;
         this.cb_Group_0.EnableMouseButtonActionByKey = true;
         this.cb_Group_0.FontSizeScale = 0.79F;
         this.cb_Group_0.HoverAnimationRate = 30;
         this.cb_Group_0.IsVirtualDisabled = false;
         this.cb_Group_0.Location = new System.Drawing.Point(84, 88);
         this.cb_Group_0.Margin = new System.Windows.Forms.Padding(2);
         this.cb_Group_0.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Deactivated;
         this.cb_Group_0.MediaSymbolYOffset = 0;
         this.cb_Group_0.MinimumSize = new System.Drawing.Size(23, 10);
         this.cb_Group_0.Name = "cb_Group_0";
         this.cb_Group_0.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
         this.cb_Group_0.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
         this.cb_Group_0.NotOKCheckedColorStart = System.Drawing.Color.Red;
         this.cb_Group_0.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
         this.cb_Group_0.OKCheckedColorStart = System.Drawing.Color.Green;
         this.cb_Group_0.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
         this.cb_Group_0.ProgressAnimationRate = 4;
         this.cb_Group_0.ShowFocus = true;
         this.cb_Group_0.ShowProgressAnimation = false;
         this.cb_Group_0.ShowProgressAnimationVertical = false;
         this.cb_Group_0.Size = new System.Drawing.Size(36, 10);
         this.cb_Group_0.TabIndex = 8;
         this.cb_Group_0.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.cb_Group_0.TextMargin = 2;
         this.cb_Group_0.TextXOffset = 0;
         this.cb_Group_0.TextYOffset = 0;
         // 
         // TextBoxManufacturerMode
         // 
         this.TextBoxManufacturerMode.Location = new System.Drawing.Point(304, 116);
         this.TextBoxManufacturerMode.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxManufacturerMode.Name = "TextBoxManufacturerMode";
         this.TextBoxManufacturerMode.ReadOnly = true;
         this.TextBoxManufacturerMode.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxManufacturerMode.Size = new System.Drawing.Size(96, 20);
         this.TextBoxManufacturerMode.TabIndex = 27;
         this.TextBoxManufacturerMode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxManufacturerMode.UseAnimation = true;
         // 
         // TextBoxOperatingMode
         // 
         this.TextBoxOperatingMode.Location = new System.Drawing.Point(104, 116);
         this.TextBoxOperatingMode.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxOperatingMode.Name = "TextBoxOperatingMode";
         this.TextBoxOperatingMode.ReadOnly = true;
         this.TextBoxOperatingMode.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxOperatingMode.Size = new System.Drawing.Size(96, 20);
         this.TextBoxOperatingMode.TabIndex = 25;
         this.TextBoxOperatingMode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxOperatingMode.UseAnimation = true;
         // 
         // TextBoxLightSourceType
         // 
         this.TextBoxLightSourceType.Location = new System.Drawing.Point(304, 592);
         this.TextBoxLightSourceType.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxLightSourceType.Name = "TextBoxLightSourceType";
         this.TextBoxLightSourceType.ReadOnly = true;
         this.TextBoxLightSourceType.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxLightSourceType.Size = new System.Drawing.Size(96, 20);
         this.TextBoxLightSourceType.TabIndex = 89;
         this.TextBoxLightSourceType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxLightSourceType.UseAnimation = true;
         // 
         // TextBoxScene15
         // 
         this.TextBoxScene15.Location = new System.Drawing.Point(364, 340);
         this.TextBoxScene15.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxScene15.Name = "TextBoxScene15";
         this.TextBoxScene15.ReadOnly = true;
         this.TextBoxScene15.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxScene15.Size = new System.Drawing.Size(36, 20);
         this.TextBoxScene15.TabIndex = 63;
         this.TextBoxScene15.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxScene15.UseAnimation = true;
         // 
         // TextBoxExtendedFadeTime2
         // 
         this.TextBoxExtendedFadeTime2.Location = new System.Drawing.Point(104, 284);
         this.TextBoxExtendedFadeTime2.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxExtendedFadeTime2.Name = "TextBoxExtendedFadeTime2";
         this.TextBoxExtendedFadeTime2.ReadOnly = true;
         this.TextBoxExtendedFadeTime2.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxExtendedFadeTime2.Size = new System.Drawing.Size(96, 20);
         this.TextBoxExtendedFadeTime2.TabIndex = 44;
         this.TextBoxExtendedFadeTime2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxExtendedFadeTime2.UseAnimation = true;
         // 
         // TextBoxScene7
         // 
         this.TextBoxScene7.Location = new System.Drawing.Point(364, 312);
         this.TextBoxScene7.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxScene7.Name = "TextBoxScene7";
         this.TextBoxScene7.ReadOnly = true;
         this.TextBoxScene7.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxScene7.Size = new System.Drawing.Size(36, 20);
         this.TextBoxScene7.TabIndex = 55;
         this.TextBoxScene7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxScene7.UseAnimation = true;
         // 
         // TextBoxScene14
         // 
         this.TextBoxScene14.Location = new System.Drawing.Point(324, 340);
         this.TextBoxScene14.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxScene14.Name = "TextBoxScene14";
         this.TextBoxScene14.ReadOnly = true;
         this.TextBoxScene14.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxScene14.Size = new System.Drawing.Size(36, 20);
         this.TextBoxScene14.TabIndex = 62;
         this.TextBoxScene14.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxScene14.UseAnimation = true;
         // 
         // TextBoxScene6
         // 
         this.TextBoxScene6.Location = new System.Drawing.Point(324, 312);
         this.TextBoxScene6.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxScene6.Name = "TextBoxScene6";
         this.TextBoxScene6.ReadOnly = true;
         this.TextBoxScene6.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxScene6.Size = new System.Drawing.Size(36, 20);
         this.TextBoxScene6.TabIndex = 54;
         this.TextBoxScene6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxScene6.UseAnimation = true;
         // 
         // TextBoxScene13
         // 
         this.TextBoxScene13.Location = new System.Drawing.Point(284, 340);
         this.TextBoxScene13.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxScene13.Name = "TextBoxScene13";
         this.TextBoxScene13.ReadOnly = true;
         this.TextBoxScene13.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxScene13.Size = new System.Drawing.Size(36, 20);
         this.TextBoxScene13.TabIndex = 61;
         this.TextBoxScene13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxScene13.UseAnimation = true;
         // 
         // TextBoxScene5
         // 
         this.TextBoxScene5.Location = new System.Drawing.Point(284, 312);
         this.TextBoxScene5.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxScene5.Name = "TextBoxScene5";
         this.TextBoxScene5.ReadOnly = true;
         this.TextBoxScene5.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxScene5.Size = new System.Drawing.Size(36, 20);
         this.TextBoxScene5.TabIndex = 53;
         this.TextBoxScene5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxScene5.UseAnimation = true;
         // 
         // TextBoxScene12
         // 
         this.TextBoxScene12.Location = new System.Drawing.Point(244, 340);
         this.TextBoxScene12.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxScene12.Name = "TextBoxScene12";
         this.TextBoxScene12.ReadOnly = true;
         this.TextBoxScene12.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxScene12.Size = new System.Drawing.Size(36, 20);
         this.TextBoxScene12.TabIndex = 60;
         this.TextBoxScene12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxScene12.UseAnimation = true;
         // 
         // TextBoxScene4
         // 
         this.TextBoxScene4.Location = new System.Drawing.Point(244, 312);
         this.TextBoxScene4.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxScene4.Name = "TextBoxScene4";
         this.TextBoxScene4.ReadOnly = true;
         this.TextBoxScene4.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxScene4.Size = new System.Drawing.Size(36, 20);
         this.TextBoxScene4.TabIndex = 52;
         this.TextBoxScene4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxScene4.UseAnimation = true;
         // 
         // TextBoxScene11
         // 
         this.TextBoxScene11.Location = new System.Drawing.Point(204, 340);
         this.TextBoxScene11.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxScene11.Name = "TextBoxScene11";
         this.TextBoxScene11.ReadOnly = true;
         this.TextBoxScene11.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxScene11.Size = new System.Drawing.Size(36, 20);
         this.TextBoxScene11.TabIndex = 59;
         this.TextBoxScene11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxScene11.UseAnimation = true;
         // 
         // TextBoxScene3
         // 
         this.TextBoxScene3.Location = new System.Drawing.Point(204, 312);
         this.TextBoxScene3.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxScene3.Name = "TextBoxScene3";
         this.TextBoxScene3.ReadOnly = true;
         this.TextBoxScene3.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxScene3.Size = new System.Drawing.Size(36, 20);
         this.TextBoxScene3.TabIndex = 51;
         this.TextBoxScene3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxScene3.UseAnimation = true;
         // 
         // TextBoxScene10
         // 
         this.TextBoxScene10.Location = new System.Drawing.Point(164, 340);
         this.TextBoxScene10.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxScene10.Name = "TextBoxScene10";
         this.TextBoxScene10.ReadOnly = true;
         this.TextBoxScene10.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxScene10.Size = new System.Drawing.Size(36, 20);
         this.TextBoxScene10.TabIndex = 58;
         this.TextBoxScene10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxScene10.UseAnimation = true;
         // 
         // TextBoxScene2
         // 
         this.TextBoxScene2.Location = new System.Drawing.Point(164, 312);
         this.TextBoxScene2.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxScene2.Name = "TextBoxScene2";
         this.TextBoxScene2.ReadOnly = true;
         this.TextBoxScene2.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxScene2.Size = new System.Drawing.Size(36, 20);
         this.TextBoxScene2.TabIndex = 50;
         this.TextBoxScene2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxScene2.UseAnimation = true;
         // 
         // TextBoxScene9
         // 
         this.TextBoxScene9.Location = new System.Drawing.Point(124, 340);
         this.TextBoxScene9.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxScene9.Name = "TextBoxScene9";
         this.TextBoxScene9.ReadOnly = true;
         this.TextBoxScene9.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxScene9.Size = new System.Drawing.Size(36, 20);
         this.TextBoxScene9.TabIndex = 57;
         this.TextBoxScene9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxScene9.UseAnimation = true;
         // 
         // TextBoxScene1
         // 
         this.TextBoxScene1.Location = new System.Drawing.Point(124, 312);
         this.TextBoxScene1.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxScene1.Name = "TextBoxScene1";
         this.TextBoxScene1.ReadOnly = true;
         this.TextBoxScene1.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxScene1.Size = new System.Drawing.Size(36, 20);
         this.TextBoxScene1.TabIndex = 49;
         this.TextBoxScene1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxScene1.UseAnimation = true;
         // 
         // TextBoxScene8
         // 
         this.TextBoxScene8.Location = new System.Drawing.Point(84, 340);
         this.TextBoxScene8.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxScene8.Name = "TextBoxScene8";
         this.TextBoxScene8.ReadOnly = true;
         this.TextBoxScene8.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxScene8.Size = new System.Drawing.Size(36, 20);
         this.TextBoxScene8.TabIndex = 56;
         this.TextBoxScene8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxScene8.UseAnimation = true;
         // 
         // TextBoxScene0
         // 
         this.TextBoxScene0.Location = new System.Drawing.Point(84, 312);
         this.TextBoxScene0.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxScene0.Name = "TextBoxScene0";
         this.TextBoxScene0.ReadOnly = true;
         this.TextBoxScene0.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxScene0.Size = new System.Drawing.Size(36, 20);
         this.TextBoxScene0.TabIndex = 48;
         this.TextBoxScene0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxScene0.UseAnimation = true;
         // 
         // TextBoxExtendedFadeTime
         // 
         this.TextBoxExtendedFadeTime.Location = new System.Drawing.Point(304, 284);
         this.TextBoxExtendedFadeTime.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxExtendedFadeTime.Name = "TextBoxExtendedFadeTime";
         this.TextBoxExtendedFadeTime.ReadOnly = true;
         this.TextBoxExtendedFadeTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxExtendedFadeTime.Size = new System.Drawing.Size(96, 20);
         this.TextBoxExtendedFadeTime.TabIndex = 46;
         this.TextBoxExtendedFadeTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxExtendedFadeTime.UseAnimation = true;
         // 
         // TextBoxExtendedFadeTime1
         // 
         this.TextBoxExtendedFadeTime1.Location = new System.Drawing.Point(204, 284);
         this.TextBoxExtendedFadeTime1.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxExtendedFadeTime1.Name = "TextBoxExtendedFadeTime1";
         this.TextBoxExtendedFadeTime1.ReadOnly = true;
         this.TextBoxExtendedFadeTime1.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxExtendedFadeTime1.Size = new System.Drawing.Size(96, 20);
         this.TextBoxExtendedFadeTime1.TabIndex = 45;
         this.TextBoxExtendedFadeTime1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxExtendedFadeTime1.UseAnimation = true;
         // 
         // TextBoxFadeRate
         // 
         this.TextBoxFadeRate.Location = new System.Drawing.Point(304, 256);
         this.TextBoxFadeRate.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxFadeRate.Name = "TextBoxFadeRate";
         this.TextBoxFadeRate.ReadOnly = true;
         this.TextBoxFadeRate.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxFadeRate.Size = new System.Drawing.Size(96, 20);
         this.TextBoxFadeRate.TabIndex = 42;
         this.TextBoxFadeRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxFadeRate.UseAnimation = true;
         // 
         // TextBoxFadeTime
         // 
         this.TextBoxFadeTime.Location = new System.Drawing.Point(204, 256);
         this.TextBoxFadeTime.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxFadeTime.Name = "TextBoxFadeTime";
         this.TextBoxFadeTime.ReadOnly = true;
         this.TextBoxFadeTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxFadeTime.Size = new System.Drawing.Size(96, 20);
         this.TextBoxFadeTime.TabIndex = 41;
         this.TextBoxFadeTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxFadeTime.UseAnimation = true;
         // 
         // TextBoxSystemFailureLevel
         // 
         this.TextBoxSystemFailureLevel.Location = new System.Drawing.Point(304, 228);
         this.TextBoxSystemFailureLevel.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxSystemFailureLevel.Name = "TextBoxSystemFailureLevel";
         this.TextBoxSystemFailureLevel.ReadOnly = true;
         this.TextBoxSystemFailureLevel.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxSystemFailureLevel.Size = new System.Drawing.Size(96, 20);
         this.TextBoxSystemFailureLevel.TabIndex = 39;
         this.TextBoxSystemFailureLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxSystemFailureLevel.UseAnimation = true;
         // 
         // TextBoxPowerOnLevel
         // 
         this.TextBoxPowerOnLevel.Location = new System.Drawing.Point(104, 228);
         this.TextBoxPowerOnLevel.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxPowerOnLevel.Name = "TextBoxPowerOnLevel";
         this.TextBoxPowerOnLevel.ReadOnly = true;
         this.TextBoxPowerOnLevel.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxPowerOnLevel.Size = new System.Drawing.Size(96, 20);
         this.TextBoxPowerOnLevel.TabIndex = 37;
         this.TextBoxPowerOnLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxPowerOnLevel.UseAnimation = true;
         // 
         // TextBoxMaxLevel
         // 
         this.TextBoxMaxLevel.Location = new System.Drawing.Point(104, 200);
         this.TextBoxMaxLevel.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxMaxLevel.Name = "TextBoxMaxLevel";
         this.TextBoxMaxLevel.ReadOnly = true;
         this.TextBoxMaxLevel.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxMaxLevel.Size = new System.Drawing.Size(96, 20);
         this.TextBoxMaxLevel.TabIndex = 33;
         this.TextBoxMaxLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxMaxLevel.UseAnimation = true;
         // 
         // TextBoxMinLevel
         // 
         this.TextBoxMinLevel.Location = new System.Drawing.Point(304, 200);
         this.TextBoxMinLevel.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxMinLevel.Name = "TextBoxMinLevel";
         this.TextBoxMinLevel.ReadOnly = true;
         this.TextBoxMinLevel.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxMinLevel.Size = new System.Drawing.Size(96, 20);
         this.TextBoxMinLevel.TabIndex = 35;
         this.TextBoxMinLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxMinLevel.UseAnimation = true;
         // 
         // TextBoxPhysicalMin
         // 
         this.TextBoxPhysicalMin.Location = new System.Drawing.Point(304, 172);
         this.TextBoxPhysicalMin.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxPhysicalMin.Name = "TextBoxPhysicalMin";
         this.TextBoxPhysicalMin.ReadOnly = true;
         this.TextBoxPhysicalMin.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxPhysicalMin.Size = new System.Drawing.Size(96, 20);
         this.TextBoxPhysicalMin.TabIndex = 31;
         this.TextBoxPhysicalMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxPhysicalMin.UseAnimation = true;
         // 
         // TextBoxNextDeviceType
         // 
         this.TextBoxNextDeviceType.Location = new System.Drawing.Point(304, 564);
         this.TextBoxNextDeviceType.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxNextDeviceType.Name = "TextBoxNextDeviceType";
         this.TextBoxNextDeviceType.ReadOnly = true;
         this.TextBoxNextDeviceType.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxNextDeviceType.Size = new System.Drawing.Size(96, 20);
         this.TextBoxNextDeviceType.TabIndex = 85;
         this.TextBoxNextDeviceType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxNextDeviceType.UseAnimation = true;
         // 
         // TextBoxDeviceType
         // 
         this.TextBoxDeviceType.Location = new System.Drawing.Point(104, 564);
         this.TextBoxDeviceType.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxDeviceType.Name = "TextBoxDeviceType";
         this.TextBoxDeviceType.ReadOnly = true;
         this.TextBoxDeviceType.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxDeviceType.Size = new System.Drawing.Size(96, 20);
         this.TextBoxDeviceType.TabIndex = 83;
         this.TextBoxDeviceType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxDeviceType.UseAnimation = true;
         // 
         // TextBoxVersionNumber
         // 
         this.TextBoxVersionNumber.Location = new System.Drawing.Point(104, 592);
         this.TextBoxVersionNumber.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxVersionNumber.Name = "TextBoxVersionNumber";
         this.TextBoxVersionNumber.ReadOnly = true;
         this.TextBoxVersionNumber.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxVersionNumber.Size = new System.Drawing.Size(96, 20);
         this.TextBoxVersionNumber.TabIndex = 87;
         this.TextBoxVersionNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxVersionNumber.UseAnimation = true;
         // 
         // TextBoxRandomAddress
         // 
         this.TextBoxRandomAddress.BackColor = System.Drawing.SystemColors.Control;
         this.TextBoxRandomAddress.Location = new System.Drawing.Point(204, 60);
         this.TextBoxRandomAddress.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxRandomAddress.Name = "TextBoxRandomAddress";
         this.TextBoxRandomAddress.ReadOnly = true;
         this.TextBoxRandomAddress.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxRandomAddress.Size = new System.Drawing.Size(196, 20);
         this.TextBoxRandomAddress.TabIndex = 6;
         this.TextBoxRandomAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxRandomAddress.UseAnimation = true;
         // 
         // TextBoxMissingShortAddress
         // 
         this.TextBoxMissingShortAddress.Location = new System.Drawing.Point(104, 508);
         this.TextBoxMissingShortAddress.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxMissingShortAddress.Name = "TextBoxMissingShortAddress";
         this.TextBoxMissingShortAddress.ReadOnly = true;
         this.TextBoxMissingShortAddress.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxMissingShortAddress.Size = new System.Drawing.Size(96, 20);
         this.TextBoxMissingShortAddress.TabIndex = 79;
         this.TextBoxMissingShortAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxMissingShortAddress.UseAnimation = true;
         // 
         // TextBoxPowerFailure
         // 
         this.TextBoxPowerFailure.Location = new System.Drawing.Point(304, 508);
         this.TextBoxPowerFailure.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxPowerFailure.Name = "TextBoxPowerFailure";
         this.TextBoxPowerFailure.ReadOnly = true;
         this.TextBoxPowerFailure.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxPowerFailure.Size = new System.Drawing.Size(96, 20);
         this.TextBoxPowerFailure.TabIndex = 81;
         this.TextBoxPowerFailure.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxPowerFailure.UseAnimation = true;
         // 
         // TextBoxActualLevel
         // 
         this.TextBoxActualLevel.Location = new System.Drawing.Point(104, 172);
         this.TextBoxActualLevel.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxActualLevel.Name = "TextBoxActualLevel";
         this.TextBoxActualLevel.ReadOnly = true;
         this.TextBoxActualLevel.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxActualLevel.Size = new System.Drawing.Size(96, 20);
         this.TextBoxActualLevel.TabIndex = 29;
         this.TextBoxActualLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxActualLevel.UseAnimation = true;
         // 
         // ButtonManufacturerMode
         // 
         this.ButtonManufacturerMode.BackColor = System.Drawing.Color.Transparent;
         this.ButtonManufacturerMode.ButtonText = "Manu. Spec. Mode";
         this.ButtonManufacturerMode.Clickable = true;
         this.ButtonManufacturerMode.EnableHoverAnimation = false;
         this.ButtonManufacturerMode.EnableMouseButtonActionByKey = true;
         this.ButtonManufacturerMode.FontSizeScale = 0.9F;
         this.ButtonManufacturerMode.HoverAnimationRate = 30;
         this.ButtonManufacturerMode.IsVirtualDisabled = false;
         this.ButtonManufacturerMode.Location = new System.Drawing.Point(204, 116);
         this.ButtonManufacturerMode.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonManufacturerMode.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonManufacturerMode.Name = "ButtonManufacturerMode";
         this.ButtonManufacturerMode.ProgressAnimationRate = 4;
         this.ButtonManufacturerMode.ShowFocus = true;
         this.ButtonManufacturerMode.ShowProgressAnimation = false;
         this.ButtonManufacturerMode.ShowProgressAnimationVertical = false;
         this.ButtonManufacturerMode.Size = new System.Drawing.Size(96, 24);
         this.ButtonManufacturerMode.TabIndex = 26;
         this.ButtonManufacturerMode.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonManufacturerMode.TextMargin = 4;
         this.ButtonManufacturerMode.TextXOffset = 0;
         this.ButtonManufacturerMode.TextYOffset = 0;
         this.ButtonManufacturerMode.Click += new System.EventHandler(this.ButtonManufacturerMode_Click);
         this.ButtonManufacturerMode.DoubleClick += new System.EventHandler(this.ButtonManufacturerMode_Click);
         // 
         // ButtonOperatingMode
         // 
         this.ButtonOperatingMode.BackColor = System.Drawing.Color.Transparent;
         this.ButtonOperatingMode.ButtonText = "Operating Mode";
         this.ButtonOperatingMode.Clickable = true;
         this.ButtonOperatingMode.EnableHoverAnimation = false;
         this.ButtonOperatingMode.EnableMouseButtonActionByKey = true;
         this.ButtonOperatingMode.FontSizeScale = 1F;
         this.ButtonOperatingMode.HoverAnimationRate = 30;
         this.ButtonOperatingMode.IsVirtualDisabled = false;
         this.ButtonOperatingMode.Location = new System.Drawing.Point(4, 116);
         this.ButtonOperatingMode.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonOperatingMode.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonOperatingMode.Name = "ButtonOperatingMode";
         this.ButtonOperatingMode.ProgressAnimationRate = 4;
         this.ButtonOperatingMode.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
         this.ButtonOperatingMode.ShowFocus = true;
         this.ButtonOperatingMode.ShowProgressAnimation = false;
         this.ButtonOperatingMode.ShowProgressAnimationVertical = false;
         this.ButtonOperatingMode.Size = new System.Drawing.Size(96, 24);
         this.ButtonOperatingMode.TabIndex = 24;
         this.ButtonOperatingMode.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonOperatingMode.TextMargin = 4;
         this.ButtonOperatingMode.TextXOffset = 0;
         this.ButtonOperatingMode.TextYOffset = 0;
         this.ButtonOperatingMode.Click += new System.EventHandler(this.ButtonOperatingMode_Click);
         this.ButtonOperatingMode.DoubleClick += new System.EventHandler(this.ButtonOperatingMode_Click);
         // 
         // ButtonLightSourceType
         // 
         this.ButtonLightSourceType.BackColor = System.Drawing.Color.Transparent;
         this.ButtonLightSourceType.ButtonText = "Light Source Type";
         this.ButtonLightSourceType.Clickable = true;
         this.ButtonLightSourceType.EnableHoverAnimation = false;
         this.ButtonLightSourceType.EnableMouseButtonActionByKey = true;
         this.ButtonLightSourceType.FontSizeScale = 0.95F;
         this.ButtonLightSourceType.HoverAnimationRate = 30;
         this.ButtonLightSourceType.IsVirtualDisabled = false;
         this.ButtonLightSourceType.Location = new System.Drawing.Point(204, 592);
         this.ButtonLightSourceType.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonLightSourceType.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonLightSourceType.Name = "ButtonLightSourceType";
         this.ButtonLightSourceType.ProgressAnimationRate = 4;
         this.ButtonLightSourceType.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
         this.ButtonLightSourceType.ShowFocus = true;
         this.ButtonLightSourceType.ShowProgressAnimation = false;
         this.ButtonLightSourceType.ShowProgressAnimationVertical = false;
         this.ButtonLightSourceType.Size = new System.Drawing.Size(96, 24);
         this.ButtonLightSourceType.TabIndex = 88;
         this.ButtonLightSourceType.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonLightSourceType.TextMargin = 4;
         this.ButtonLightSourceType.TextXOffset = 0;
         this.ButtonLightSourceType.TextYOffset = 0;
         this.ButtonLightSourceType.Click += new System.EventHandler(this.ButtonLightSourceType_Click);
         this.ButtonLightSourceType.DoubleClick += new System.EventHandler(this.ButtonLightSourceType_Click);
         // 
         // ButtonExtendedFadeTime
         // 
         this.ButtonExtendedFadeTime.BackColor = System.Drawing.Color.Transparent;
         this.ButtonExtendedFadeTime.ButtonText = "Ext. Fade Time";
         this.ButtonExtendedFadeTime.Clickable = true;
         this.ButtonExtendedFadeTime.EnableHoverAnimation = false;
         this.ButtonExtendedFadeTime.EnableMouseButtonActionByKey = true;
         this.ButtonExtendedFadeTime.FontSizeScale = 1F;
         this.ButtonExtendedFadeTime.HoverAnimationRate = 30;
         this.ButtonExtendedFadeTime.IsVirtualDisabled = false;
         this.ButtonExtendedFadeTime.Location = new System.Drawing.Point(4, 284);
         this.ButtonExtendedFadeTime.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonExtendedFadeTime.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonExtendedFadeTime.Name = "ButtonExtendedFadeTime";
         this.ButtonExtendedFadeTime.ProgressAnimationRate = 4;
         this.ButtonExtendedFadeTime.ShowFocus = true;
         this.ButtonExtendedFadeTime.ShowProgressAnimation = false;
         this.ButtonExtendedFadeTime.ShowProgressAnimationVertical = false;
         this.ButtonExtendedFadeTime.Size = new System.Drawing.Size(96, 24);
         this.ButtonExtendedFadeTime.TabIndex = 43;
         this.ButtonExtendedFadeTime.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonExtendedFadeTime.TextMargin = 4;
         this.ButtonExtendedFadeTime.TextXOffset = 0;
         this.ButtonExtendedFadeTime.TextYOffset = 0;
         this.ButtonExtendedFadeTime.Click += new System.EventHandler(this.ButtonExtendedFadeTime_Click);
         this.ButtonExtendedFadeTime.DoubleClick += new System.EventHandler(this.ButtonExtendedFadeTime_Click);
         // 
         // ButtonFadeTimeRate
         // 
         this.ButtonFadeTimeRate.BackColor = System.Drawing.Color.Transparent;
         this.ButtonFadeTimeRate.ButtonText = "Fade Time / Rate";
         this.ButtonFadeTimeRate.Clickable = true;
         this.ButtonFadeTimeRate.EnableHoverAnimation = false;
         this.ButtonFadeTimeRate.EnableMouseButtonActionByKey = true;
         this.ButtonFadeTimeRate.FontSizeScale = 1F;
         this.ButtonFadeTimeRate.HoverAnimationRate = 30;
         this.ButtonFadeTimeRate.IsVirtualDisabled = false;
         this.ButtonFadeTimeRate.Location = new System.Drawing.Point(4, 256);
         this.ButtonFadeTimeRate.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonFadeTimeRate.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonFadeTimeRate.Name = "ButtonFadeTimeRate";
         this.ButtonFadeTimeRate.ProgressAnimationRate = 4;
         this.ButtonFadeTimeRate.ShowFocus = true;
         this.ButtonFadeTimeRate.ShowProgressAnimation = false;
         this.ButtonFadeTimeRate.ShowProgressAnimationVertical = false;
         this.ButtonFadeTimeRate.Size = new System.Drawing.Size(196, 24);
         this.ButtonFadeTimeRate.TabIndex = 40;
         this.ButtonFadeTimeRate.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonFadeTimeRate.TextMargin = 4;
         this.ButtonFadeTimeRate.TextXOffset = 0;
         this.ButtonFadeTimeRate.TextYOffset = 0;
         this.ButtonFadeTimeRate.Click += new System.EventHandler(this.ButtonFadeTimeRate_Click);
         this.ButtonFadeTimeRate.DoubleClick += new System.EventHandler(this.ButtonFadeTimeRate_Click);
         // 
         // ButtonSystemFailureLevel
         // 
         this.ButtonSystemFailureLevel.BackColor = System.Drawing.Color.Transparent;
         this.ButtonSystemFailureLevel.ButtonText = "Sys. Fail. Level";
         this.ButtonSystemFailureLevel.Clickable = true;
         this.ButtonSystemFailureLevel.EnableHoverAnimation = false;
         this.ButtonSystemFailureLevel.EnableMouseButtonActionByKey = true;
         this.ButtonSystemFailureLevel.FontSizeScale = 1F;
         this.ButtonSystemFailureLevel.HoverAnimationRate = 30;
         this.ButtonSystemFailureLevel.IsVirtualDisabled = false;
         this.ButtonSystemFailureLevel.Location = new System.Drawing.Point(204, 228);
         this.ButtonSystemFailureLevel.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonSystemFailureLevel.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonSystemFailureLevel.Name = "ButtonSystemFailureLevel";
         this.ButtonSystemFailureLevel.ProgressAnimationRate = 4;
         this.ButtonSystemFailureLevel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
         this.ButtonSystemFailureLevel.ShowFocus = true;
         this.ButtonSystemFailureLevel.ShowProgressAnimation = false;
         this.ButtonSystemFailureLevel.ShowProgressAnimationVertical = false;
         this.ButtonSystemFailureLevel.Size = new System.Drawing.Size(96, 24);
         this.ButtonSystemFailureLevel.TabIndex = 38;
         this.ButtonSystemFailureLevel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonSystemFailureLevel.TextMargin = 4;
         this.ButtonSystemFailureLevel.TextXOffset = 0;
         this.ButtonSystemFailureLevel.TextYOffset = 0;
         this.ButtonSystemFailureLevel.Click += new System.EventHandler(this.ButtonSystemFailureLevel_Click);
         this.ButtonSystemFailureLevel.DoubleClick += new System.EventHandler(this.ButtonSystemFailureLevel_Click);
         // 
         // ButtonPowerOnLevel
         // 
         this.ButtonPowerOnLevel.BackColor = System.Drawing.Color.Transparent;
         this.ButtonPowerOnLevel.ButtonText = "Power On Level";
         this.ButtonPowerOnLevel.Clickable = true;
         this.ButtonPowerOnLevel.EnableHoverAnimation = false;
         this.ButtonPowerOnLevel.EnableMouseButtonActionByKey = true;
         this.ButtonPowerOnLevel.FontSizeScale = 1F;
         this.ButtonPowerOnLevel.HoverAnimationRate = 30;
         this.ButtonPowerOnLevel.IsVirtualDisabled = false;
         this.ButtonPowerOnLevel.Location = new System.Drawing.Point(4, 228);
         this.ButtonPowerOnLevel.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonPowerOnLevel.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonPowerOnLevel.Name = "ButtonPowerOnLevel";
         this.ButtonPowerOnLevel.ProgressAnimationRate = 4;
         this.ButtonPowerOnLevel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
         this.ButtonPowerOnLevel.ShowFocus = true;
         this.ButtonPowerOnLevel.ShowProgressAnimation = false;
         this.ButtonPowerOnLevel.ShowProgressAnimationVertical = false;
         this.ButtonPowerOnLevel.Size = new System.Drawing.Size(96, 24);
         this.ButtonPowerOnLevel.TabIndex = 36;
         this.ButtonPowerOnLevel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonPowerOnLevel.TextMargin = 4;
         this.ButtonPowerOnLevel.TextXOffset = 0;
         this.ButtonPowerOnLevel.TextYOffset = 0;
         this.ButtonPowerOnLevel.Click += new System.EventHandler(this.ButtonPowerOnLevel_Click);
         this.ButtonPowerOnLevel.DoubleClick += new System.EventHandler(this.ButtonPowerOnLevel_Click);
         // 
         // TextBoxDTR2
         // 
         this.TextBoxDTR2.Location = new System.Drawing.Point(304, 32);
         this.TextBoxDTR2.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxDTR2.Name = "TextBoxDTR2";
         this.TextBoxDTR2.ReadOnly = true;
         this.TextBoxDTR2.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxDTR2.Size = new System.Drawing.Size(96, 20);
         this.TextBoxDTR2.TabIndex = 4;
         this.TextBoxDTR2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxDTR2.UseAnimation = true;
         // 
         // TextBoxDTR1
         // 
         this.TextBoxDTR1.Location = new System.Drawing.Point(204, 32);
         this.TextBoxDTR1.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxDTR1.Name = "TextBoxDTR1";
         this.TextBoxDTR1.ReadOnly = true;
         this.TextBoxDTR1.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxDTR1.Size = new System.Drawing.Size(96, 20);
         this.TextBoxDTR1.TabIndex = 3;
         this.TextBoxDTR1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxDTR1.UseAnimation = true;
         // 
         // TextBoxDTR0
         // 
         this.TextBoxDTR0.Location = new System.Drawing.Point(104, 32);
         this.TextBoxDTR0.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxDTR0.Name = "TextBoxDTR0";
         this.TextBoxDTR0.ReadOnly = true;
         this.TextBoxDTR0.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxDTR0.Size = new System.Drawing.Size(96, 20);
         this.TextBoxDTR0.TabIndex = 2;
         this.TextBoxDTR0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxDTR0.UseAnimation = true;
         // 
         // ButtonMaxLevel
         // 
         this.ButtonMaxLevel.BackColor = System.Drawing.Color.Transparent;
         this.ButtonMaxLevel.ButtonText = "Max Level";
         this.ButtonMaxLevel.Clickable = true;
         this.ButtonMaxLevel.EnableHoverAnimation = false;
         this.ButtonMaxLevel.EnableMouseButtonActionByKey = true;
         this.ButtonMaxLevel.FontSizeScale = 1F;
         this.ButtonMaxLevel.HoverAnimationRate = 30;
         this.ButtonMaxLevel.IsVirtualDisabled = false;
         this.ButtonMaxLevel.Location = new System.Drawing.Point(4, 200);
         this.ButtonMaxLevel.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonMaxLevel.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonMaxLevel.Name = "ButtonMaxLevel";
         this.ButtonMaxLevel.ProgressAnimationRate = 4;
         this.ButtonMaxLevel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
         this.ButtonMaxLevel.ShowFocus = true;
         this.ButtonMaxLevel.ShowProgressAnimation = false;
         this.ButtonMaxLevel.ShowProgressAnimationVertical = false;
         this.ButtonMaxLevel.Size = new System.Drawing.Size(96, 24);
         this.ButtonMaxLevel.TabIndex = 32;
         this.ButtonMaxLevel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonMaxLevel.TextMargin = 4;
         this.ButtonMaxLevel.TextXOffset = 0;
         this.ButtonMaxLevel.TextYOffset = 0;
         this.ButtonMaxLevel.Click += new System.EventHandler(this.ButtonMaxLevel_Click);
         this.ButtonMaxLevel.DoubleClick += new System.EventHandler(this.ButtonMaxLevel_Click);
         // 
         // TextBoxResetState
         // 
         this.TextBoxResetState.Location = new System.Drawing.Point(304, 480);
         this.TextBoxResetState.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxResetState.Name = "TextBoxResetState";
         this.TextBoxResetState.ReadOnly = true;
         this.TextBoxResetState.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxResetState.Size = new System.Drawing.Size(96, 20);
         this.TextBoxResetState.TabIndex = 77;
         this.TextBoxResetState.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxResetState.UseAnimation = true;
         // 
         // ButtonMinLevel
         // 
         this.ButtonMinLevel.BackColor = System.Drawing.Color.Transparent;
         this.ButtonMinLevel.ButtonText = "Min Level";
         this.ButtonMinLevel.Clickable = true;
         this.ButtonMinLevel.EnableHoverAnimation = false;
         this.ButtonMinLevel.EnableMouseButtonActionByKey = true;
         this.ButtonMinLevel.FontSizeScale = 1F;
         this.ButtonMinLevel.HoverAnimationRate = 30;
         this.ButtonMinLevel.IsVirtualDisabled = false;
         this.ButtonMinLevel.Location = new System.Drawing.Point(204, 200);
         this.ButtonMinLevel.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonMinLevel.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonMinLevel.Name = "ButtonMinLevel";
         this.ButtonMinLevel.ProgressAnimationRate = 4;
         this.ButtonMinLevel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
         this.ButtonMinLevel.ShowFocus = true;
         this.ButtonMinLevel.ShowProgressAnimation = false;
         this.ButtonMinLevel.ShowProgressAnimationVertical = false;
         this.ButtonMinLevel.Size = new System.Drawing.Size(96, 24);
         this.ButtonMinLevel.TabIndex = 34;
         this.ButtonMinLevel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonMinLevel.TextMargin = 4;
         this.ButtonMinLevel.TextXOffset = 0;
         this.ButtonMinLevel.TextYOffset = 0;
         this.ButtonMinLevel.Click += new System.EventHandler(this.ButtonMinLevel_Click);
         this.ButtonMinLevel.DoubleClick += new System.EventHandler(this.ButtonMinLevel_Click);
         // 
         // TextBoxLimitError
         // 
         this.TextBoxLimitError.Location = new System.Drawing.Point(104, 480);
         this.TextBoxLimitError.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxLimitError.Name = "TextBoxLimitError";
         this.TextBoxLimitError.ReadOnly = true;
         this.TextBoxLimitError.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxLimitError.Size = new System.Drawing.Size(96, 20);
         this.TextBoxLimitError.TabIndex = 75;
         this.TextBoxLimitError.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxLimitError.UseAnimation = true;
         // 
         // ButtonPhysicalMin
         // 
         this.ButtonPhysicalMin.BackColor = System.Drawing.Color.Transparent;
         this.ButtonPhysicalMin.ButtonText = "Phy. Min Level";
         this.ButtonPhysicalMin.Clickable = true;
         this.ButtonPhysicalMin.EnableHoverAnimation = false;
         this.ButtonPhysicalMin.EnableMouseButtonActionByKey = true;
         this.ButtonPhysicalMin.FontSizeScale = 1F;
         this.ButtonPhysicalMin.HoverAnimationRate = 30;
         this.ButtonPhysicalMin.IsVirtualDisabled = false;
         this.ButtonPhysicalMin.Location = new System.Drawing.Point(204, 172);
         this.ButtonPhysicalMin.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonPhysicalMin.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonPhysicalMin.Name = "ButtonPhysicalMin";
         this.ButtonPhysicalMin.ProgressAnimationRate = 4;
         this.ButtonPhysicalMin.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
         this.ButtonPhysicalMin.ShowFocus = true;
         this.ButtonPhysicalMin.ShowProgressAnimation = false;
         this.ButtonPhysicalMin.ShowProgressAnimationVertical = false;
         this.ButtonPhysicalMin.Size = new System.Drawing.Size(96, 24);
         this.ButtonPhysicalMin.TabIndex = 30;
         this.ButtonPhysicalMin.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonPhysicalMin.TextMargin = 4;
         this.ButtonPhysicalMin.TextXOffset = 0;
         this.ButtonPhysicalMin.TextYOffset = 0;
         this.ButtonPhysicalMin.Click += new System.EventHandler(this.ButtonPhysicalMin_Click);
         this.ButtonPhysicalMin.DoubleClick += new System.EventHandler(this.ButtonPhysicalMin_Click);
         // 
         // ButtonNextDeviceType
         // 
         this.ButtonNextDeviceType.BackColor = System.Drawing.Color.Transparent;
         this.ButtonNextDeviceType.ButtonText = "Next Device Type";
         this.ButtonNextDeviceType.Clickable = true;
         this.ButtonNextDeviceType.EnableHoverAnimation = false;
         this.ButtonNextDeviceType.EnableMouseButtonActionByKey = true;
         this.ButtonNextDeviceType.FontSizeScale = 0.95F;
         this.ButtonNextDeviceType.HoverAnimationRate = 30;
         this.ButtonNextDeviceType.IsVirtualDisabled = false;
         this.ButtonNextDeviceType.Location = new System.Drawing.Point(204, 564);
         this.ButtonNextDeviceType.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonNextDeviceType.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonNextDeviceType.Name = "ButtonNextDeviceType";
         this.ButtonNextDeviceType.ProgressAnimationRate = 4;
         this.ButtonNextDeviceType.ShowFocus = true;
         this.ButtonNextDeviceType.ShowProgressAnimation = false;
         this.ButtonNextDeviceType.ShowProgressAnimationVertical = false;
         this.ButtonNextDeviceType.Size = new System.Drawing.Size(96, 24);
         this.ButtonNextDeviceType.TabIndex = 84;
         this.ButtonNextDeviceType.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonNextDeviceType.TextMargin = 4;
         this.ButtonNextDeviceType.TextXOffset = 0;
         this.ButtonNextDeviceType.TextYOffset = 0;
         this.ButtonNextDeviceType.Click += new System.EventHandler(this.ButtonNextDeviceType_Click);
         this.ButtonNextDeviceType.DoubleClick += new System.EventHandler(this.ButtonNextDeviceType_Click);
         // 
         // ButtonDeviceType
         // 
         this.ButtonDeviceType.BackColor = System.Drawing.Color.Transparent;
         this.ButtonDeviceType.ButtonText = "Device Type";
         this.ButtonDeviceType.Clickable = true;
         this.ButtonDeviceType.EnableHoverAnimation = false;
         this.ButtonDeviceType.EnableMouseButtonActionByKey = true;
         this.ButtonDeviceType.FontSizeScale = 1F;
         this.ButtonDeviceType.HoverAnimationRate = 30;
         this.ButtonDeviceType.IsVirtualDisabled = false;
         this.ButtonDeviceType.Location = new System.Drawing.Point(4, 564);
         this.ButtonDeviceType.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonDeviceType.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonDeviceType.Name = "ButtonDeviceType";
         this.ButtonDeviceType.ProgressAnimationRate = 4;
         this.ButtonDeviceType.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
         this.ButtonDeviceType.ShowFocus = true;
         this.ButtonDeviceType.ShowProgressAnimation = false;
         this.ButtonDeviceType.ShowProgressAnimationVertical = false;
         this.ButtonDeviceType.Size = new System.Drawing.Size(96, 24);
         this.ButtonDeviceType.TabIndex = 82;
         this.ButtonDeviceType.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonDeviceType.TextMargin = 4;
         this.ButtonDeviceType.TextXOffset = 0;
         this.ButtonDeviceType.TextYOffset = 0;
         this.ButtonDeviceType.Click += new System.EventHandler(this.ButtonDeviceType_Click);
         this.ButtonDeviceType.DoubleClick += new System.EventHandler(this.ButtonDeviceType_Click);
         // 
         // TextBoxLampPowerOn
         // 
         this.TextBoxLampPowerOn.Location = new System.Drawing.Point(304, 452);
         this.TextBoxLampPowerOn.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxLampPowerOn.Name = "TextBoxLampPowerOn";
         this.TextBoxLampPowerOn.ReadOnly = true;
         this.TextBoxLampPowerOn.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxLampPowerOn.Size = new System.Drawing.Size(96, 20);
         this.TextBoxLampPowerOn.TabIndex = 73;
         this.TextBoxLampPowerOn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxLampPowerOn.UseAnimation = true;
         // 
         // ButtonVersionNumber
         // 
         this.ButtonVersionNumber.BackColor = System.Drawing.Color.Transparent;
         this.ButtonVersionNumber.ButtonText = "Version Number";
         this.ButtonVersionNumber.Clickable = true;
         this.ButtonVersionNumber.EnableHoverAnimation = false;
         this.ButtonVersionNumber.EnableMouseButtonActionByKey = true;
         this.ButtonVersionNumber.FontSizeScale = 1F;
         this.ButtonVersionNumber.HoverAnimationRate = 30;
         this.ButtonVersionNumber.IsVirtualDisabled = false;
         this.ButtonVersionNumber.Location = new System.Drawing.Point(4, 592);
         this.ButtonVersionNumber.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonVersionNumber.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonVersionNumber.Name = "ButtonVersionNumber";
         this.ButtonVersionNumber.ProgressAnimationRate = 4;
         this.ButtonVersionNumber.ShowFocus = true;
         this.ButtonVersionNumber.ShowProgressAnimation = false;
         this.ButtonVersionNumber.ShowProgressAnimationVertical = false;
         this.ButtonVersionNumber.Size = new System.Drawing.Size(96, 24);
         this.ButtonVersionNumber.TabIndex = 86;
         this.ButtonVersionNumber.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonVersionNumber.TextMargin = 4;
         this.ButtonVersionNumber.TextXOffset = 0;
         this.ButtonVersionNumber.TextYOffset = 0;
         this.ButtonVersionNumber.Click += new System.EventHandler(this.ButtonVersionNumber_Click);
         this.ButtonVersionNumber.DoubleClick += new System.EventHandler(this.ButtonVersionNumber_Click);
         // 
         // TextBoxControlGearFailure
         // 
         this.TextBoxControlGearFailure.Location = new System.Drawing.Point(304, 424);
         this.TextBoxControlGearFailure.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxControlGearFailure.Name = "TextBoxControlGearFailure";
         this.TextBoxControlGearFailure.ReadOnly = true;
         this.TextBoxControlGearFailure.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxControlGearFailure.Size = new System.Drawing.Size(96, 20);
         this.TextBoxControlGearFailure.TabIndex = 69;
         this.TextBoxControlGearFailure.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxControlGearFailure.UseAnimation = true;
         // 
         // TextBoxLampFailure
         // 
         this.TextBoxLampFailure.Location = new System.Drawing.Point(104, 452);
         this.TextBoxLampFailure.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxLampFailure.Name = "TextBoxLampFailure";
         this.TextBoxLampFailure.ReadOnly = true;
         this.TextBoxLampFailure.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxLampFailure.Size = new System.Drawing.Size(96, 20);
         this.TextBoxLampFailure.TabIndex = 71;
         this.TextBoxLampFailure.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxLampFailure.UseAnimation = true;
         // 
         // ButtonGroup
         // 
         this.ButtonGroup.BackColor = System.Drawing.Color.Transparent;
         this.ButtonGroup.ButtonText = "Groups";
         this.ButtonGroup.Clickable = true;
         this.ButtonGroup.EnableHoverAnimation = false;
         this.ButtonGroup.EnableMouseButtonActionByKey = true;
         this.ButtonGroup.FontSizeScale = 1F;
         this.ButtonGroup.HoverAnimationRate = 30;
         this.ButtonGroup.IsVirtualDisabled = false;
         this.ButtonGroup.Location = new System.Drawing.Point(4, 88);
         this.ButtonGroup.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonGroup.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonGroup.Name = "ButtonGroup";
         this.ButtonGroup.ProgressAnimationRate = 4;
         this.ButtonGroup.ShowFocus = true;
         this.ButtonGroup.ShowProgressAnimation = false;
         this.ButtonGroup.ShowProgressAnimationVertical = false;
         this.ButtonGroup.Size = new System.Drawing.Size(76, 24);
         this.ButtonGroup.TabIndex = 7;
         this.ButtonGroup.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonGroup.TextMargin = 4;
         this.ButtonGroup.TextXOffset = 0;
         this.ButtonGroup.TextYOffset = 0;
         this.ButtonGroup.Click += new System.EventHandler(this.ButtonGroup_Click);
         this.ButtonGroup.DoubleClick += new System.EventHandler(this.ButtonGroup_Click);
         // 
         // ButtonRandomAddress
         // 
         this.ButtonRandomAddress.BackColor = System.Drawing.Color.Transparent;
         this.ButtonRandomAddress.ButtonText = "Random Address";
         this.ButtonRandomAddress.Clickable = true;
         this.ButtonRandomAddress.EnableHoverAnimation = false;
         this.ButtonRandomAddress.EnableMouseButtonActionByKey = true;
         this.ButtonRandomAddress.FontSizeScale = 1F;
         this.ButtonRandomAddress.HoverAnimationRate = 30;
         this.ButtonRandomAddress.IsVirtualDisabled = false;
         this.ButtonRandomAddress.Location = new System.Drawing.Point(4, 60);
         this.ButtonRandomAddress.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonRandomAddress.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonRandomAddress.Name = "ButtonRandomAddress";
         this.ButtonRandomAddress.ProgressAnimationRate = 4;
         this.ButtonRandomAddress.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
         this.ButtonRandomAddress.ShowFocus = true;
         this.ButtonRandomAddress.ShowProgressAnimation = false;
         this.ButtonRandomAddress.ShowProgressAnimationVertical = false;
         this.ButtonRandomAddress.Size = new System.Drawing.Size(196, 24);
         this.ButtonRandomAddress.TabIndex = 5;
         this.ButtonRandomAddress.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonRandomAddress.TextMargin = 4;
         this.ButtonRandomAddress.TextXOffset = 0;
         this.ButtonRandomAddress.TextYOffset = 0;
         this.ButtonRandomAddress.Click += new System.EventHandler(this.ButtonRandomAddress_Click);
         this.ButtonRandomAddress.DoubleClick += new System.EventHandler(this.ButtonRandomAddress_Click);
         // 
         // TextBoxControlGearPresent
         // 
         this.TextBoxControlGearPresent.Location = new System.Drawing.Point(104, 396);
         this.TextBoxControlGearPresent.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxControlGearPresent.Name = "TextBoxControlGearPresent";
         this.TextBoxControlGearPresent.ReadOnly = true;
         this.TextBoxControlGearPresent.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxControlGearPresent.Size = new System.Drawing.Size(96, 20);
         this.TextBoxControlGearPresent.TabIndex = 65;
         this.TextBoxControlGearPresent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxControlGearPresent.UseAnimation = true;
         // 
         // ButtonMissingShortAddress
         // 
         this.ButtonMissingShortAddress.BackColor = System.Drawing.Color.Transparent;
         this.ButtonMissingShortAddress.ButtonText = "Missing Short Addr.";
         this.ButtonMissingShortAddress.Clickable = true;
         this.ButtonMissingShortAddress.EnableHoverAnimation = false;
         this.ButtonMissingShortAddress.EnableMouseButtonActionByKey = true;
         this.ButtonMissingShortAddress.FontSizeScale = 0.85F;
         this.ButtonMissingShortAddress.HoverAnimationRate = 30;
         this.ButtonMissingShortAddress.IsVirtualDisabled = false;
         this.ButtonMissingShortAddress.Location = new System.Drawing.Point(4, 508);
         this.ButtonMissingShortAddress.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonMissingShortAddress.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonMissingShortAddress.Name = "ButtonMissingShortAddress";
         this.ButtonMissingShortAddress.ProgressAnimationRate = 4;
         this.ButtonMissingShortAddress.ShowFocus = true;
         this.ButtonMissingShortAddress.ShowProgressAnimation = false;
         this.ButtonMissingShortAddress.ShowProgressAnimationVertical = false;
         this.ButtonMissingShortAddress.Size = new System.Drawing.Size(96, 24);
         this.ButtonMissingShortAddress.TabIndex = 78;
         this.ButtonMissingShortAddress.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonMissingShortAddress.TextMargin = 4;
         this.ButtonMissingShortAddress.TextXOffset = 0;
         this.ButtonMissingShortAddress.TextYOffset = 0;
         this.ButtonMissingShortAddress.Click += new System.EventHandler(this.ButtonMissingShortAddress_Click);
         this.ButtonMissingShortAddress.DoubleClick += new System.EventHandler(this.ButtonMissingShortAddress_Click);
         // 
         // ButtonPowerFailure
         // 
         this.ButtonPowerFailure.BackColor = System.Drawing.Color.Transparent;
         this.ButtonPowerFailure.ButtonText = "Power Failure";
         this.ButtonPowerFailure.Clickable = true;
         this.ButtonPowerFailure.EnableHoverAnimation = false;
         this.ButtonPowerFailure.EnableMouseButtonActionByKey = true;
         this.ButtonPowerFailure.FontSizeScale = 1F;
         this.ButtonPowerFailure.HoverAnimationRate = 30;
         this.ButtonPowerFailure.IsVirtualDisabled = false;
         this.ButtonPowerFailure.Location = new System.Drawing.Point(204, 508);
         this.ButtonPowerFailure.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonPowerFailure.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonPowerFailure.Name = "ButtonPowerFailure";
         this.ButtonPowerFailure.ProgressAnimationRate = 4;
         this.ButtonPowerFailure.ShowFocus = true;
         this.ButtonPowerFailure.ShowProgressAnimation = false;
         this.ButtonPowerFailure.ShowProgressAnimationVertical = false;
         this.ButtonPowerFailure.Size = new System.Drawing.Size(96, 24);
         this.ButtonPowerFailure.TabIndex = 80;
         this.ButtonPowerFailure.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonPowerFailure.TextMargin = 4;
         this.ButtonPowerFailure.TextXOffset = 0;
         this.ButtonPowerFailure.TextYOffset = 0;
         this.ButtonPowerFailure.Click += new System.EventHandler(this.ButtonPowerFailure_Click);
         this.ButtonPowerFailure.DoubleClick += new System.EventHandler(this.ButtonPowerFailure_Click);
         // 
         // ButtonActualLevel
         // 
         this.ButtonActualLevel.BackColor = System.Drawing.Color.Transparent;
         this.ButtonActualLevel.ButtonText = "Actual Level";
         this.ButtonActualLevel.Clickable = true;
         this.ButtonActualLevel.EnableHoverAnimation = false;
         this.ButtonActualLevel.EnableMouseButtonActionByKey = true;
         this.ButtonActualLevel.FontSizeScale = 1F;
         this.ButtonActualLevel.HoverAnimationRate = 30;
         this.ButtonActualLevel.IsVirtualDisabled = false;
         this.ButtonActualLevel.Location = new System.Drawing.Point(4, 172);
         this.ButtonActualLevel.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonActualLevel.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonActualLevel.Name = "ButtonActualLevel";
         this.ButtonActualLevel.ProgressAnimationRate = 4;
         this.ButtonActualLevel.ShowFocus = true;
         this.ButtonActualLevel.ShowProgressAnimation = false;
         this.ButtonActualLevel.ShowProgressAnimationVertical = false;
         this.ButtonActualLevel.Size = new System.Drawing.Size(96, 24);
         this.ButtonActualLevel.TabIndex = 28;
         this.ButtonActualLevel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonActualLevel.TextMargin = 4;
         this.ButtonActualLevel.TextXOffset = 0;
         this.ButtonActualLevel.TextYOffset = 0;
         this.ButtonActualLevel.Click += new System.EventHandler(this.ButtonActualLevel_Click);
         this.ButtonActualLevel.DoubleClick += new System.EventHandler(this.ButtonActualLevel_Click);
         // 
         // TextBoxStatus
         // 
         this.TextBoxStatus.Location = new System.Drawing.Point(104, 424);
         this.TextBoxStatus.Margin = new System.Windows.Forms.Padding(2);
         this.TextBoxStatus.Name = "TextBoxStatus";
         this.TextBoxStatus.ReadOnly = true;
         this.TextBoxStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.TextBoxStatus.Size = new System.Drawing.Size(96, 20);
         this.TextBoxStatus.TabIndex = 67;
         this.TextBoxStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxStatus.UseAnimation = true;
         // 
         // ButtonDTR
         // 
         this.ButtonDTR.BackColor = System.Drawing.Color.Transparent;
         this.ButtonDTR.ButtonText = "DTR0/1/2";
         this.ButtonDTR.Clickable = true;
         this.ButtonDTR.EnableHoverAnimation = false;
         this.ButtonDTR.EnableMouseButtonActionByKey = true;
         this.ButtonDTR.FontSizeScale = 1F;
         this.ButtonDTR.HoverAnimationRate = 30;
         this.ButtonDTR.IsVirtualDisabled = false;
         this.ButtonDTR.Location = new System.Drawing.Point(4, 32);
         this.ButtonDTR.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonDTR.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonDTR.Name = "ButtonDTR";
         this.ButtonDTR.ProgressAnimationRate = 4;
         this.ButtonDTR.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
         this.ButtonDTR.ShowFocus = true;
         this.ButtonDTR.ShowProgressAnimation = false;
         this.ButtonDTR.ShowProgressAnimationVertical = false;
         this.ButtonDTR.Size = new System.Drawing.Size(96, 24);
         this.ButtonDTR.TabIndex = 1;
         this.ButtonDTR.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonDTR.TextMargin = 4;
         this.ButtonDTR.TextXOffset = 0;
         this.ButtonDTR.TextYOffset = 0;
         this.ButtonDTR.Click += new System.EventHandler(this.ButtonDTR_Click);
         this.ButtonDTR.DoubleClick += new System.EventHandler(this.ButtonDTR_Click);
         // 
         // ButtonResetState
         // 
         this.ButtonResetState.BackColor = System.Drawing.Color.Transparent;
         this.ButtonResetState.ButtonText = "Reset State";
         this.ButtonResetState.Clickable = true;
         this.ButtonResetState.EnableHoverAnimation = false;
         this.ButtonResetState.EnableMouseButtonActionByKey = true;
         this.ButtonResetState.FontSizeScale = 1F;
         this.ButtonResetState.HoverAnimationRate = 30;
         this.ButtonResetState.IsVirtualDisabled = false;
         this.ButtonResetState.Location = new System.Drawing.Point(204, 480);
         this.ButtonResetState.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonResetState.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonResetState.Name = "ButtonResetState";
         this.ButtonResetState.ProgressAnimationRate = 4;
         this.ButtonResetState.ShowFocus = true;
         this.ButtonResetState.ShowProgressAnimation = false;
         this.ButtonResetState.ShowProgressAnimationVertical = false;
         this.ButtonResetState.Size = new System.Drawing.Size(96, 24);
         this.ButtonResetState.TabIndex = 76;
         this.ButtonResetState.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonResetState.TextMargin = 4;
         this.ButtonResetState.TextXOffset = 0;
         this.ButtonResetState.TextYOffset = 0;
         this.ButtonResetState.Click += new System.EventHandler(this.ButtonResetState_Click);
         this.ButtonResetState.DoubleClick += new System.EventHandler(this.ButtonResetState_Click);
         // 
         // ButtonLimitError
         // 
         this.ButtonLimitError.BackColor = System.Drawing.Color.Transparent;
         this.ButtonLimitError.ButtonText = "Limit Error";
         this.ButtonLimitError.Clickable = true;
         this.ButtonLimitError.EnableHoverAnimation = false;
         this.ButtonLimitError.EnableMouseButtonActionByKey = true;
         this.ButtonLimitError.FontSizeScale = 1F;
         this.ButtonLimitError.HoverAnimationRate = 30;
         this.ButtonLimitError.IsVirtualDisabled = false;
         this.ButtonLimitError.Location = new System.Drawing.Point(4, 480);
         this.ButtonLimitError.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonLimitError.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonLimitError.Name = "ButtonLimitError";
         this.ButtonLimitError.ProgressAnimationRate = 4;
         this.ButtonLimitError.ShowFocus = true;
         this.ButtonLimitError.ShowProgressAnimation = false;
         this.ButtonLimitError.ShowProgressAnimationVertical = false;
         this.ButtonLimitError.Size = new System.Drawing.Size(96, 24);
         this.ButtonLimitError.TabIndex = 74;
         this.ButtonLimitError.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonLimitError.TextMargin = 4;
         this.ButtonLimitError.TextXOffset = 0;
         this.ButtonLimitError.TextYOffset = 0;
         this.ButtonLimitError.Click += new System.EventHandler(this.ButtonLimitError_Click);
         this.ButtonLimitError.DoubleClick += new System.EventHandler(this.ButtonLimitError_Click);
         // 
         // ButtonControlgearFailure
         // 
         this.ButtonControlgearFailure.BackColor = System.Drawing.Color.Transparent;
         this.ButtonControlgearFailure.ButtonText = "Control Gear Failure";
         this.ButtonControlgearFailure.Clickable = true;
         this.ButtonControlgearFailure.EnableHoverAnimation = false;
         this.ButtonControlgearFailure.EnableMouseButtonActionByKey = true;
         this.ButtonControlgearFailure.FontSizeScale = 0.85F;
         this.ButtonControlgearFailure.HoverAnimationRate = 30;
         this.ButtonControlgearFailure.IsVirtualDisabled = false;
         this.ButtonControlgearFailure.Location = new System.Drawing.Point(204, 424);
         this.ButtonControlgearFailure.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonControlgearFailure.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonControlgearFailure.Name = "ButtonControlgearFailure";
         this.ButtonControlgearFailure.ProgressAnimationRate = 4;
         this.ButtonControlgearFailure.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
         this.ButtonControlgearFailure.ShowFocus = true;
         this.ButtonControlgearFailure.ShowProgressAnimation = false;
         this.ButtonControlgearFailure.ShowProgressAnimationVertical = false;
         this.ButtonControlgearFailure.Size = new System.Drawing.Size(96, 24);
         this.ButtonControlgearFailure.TabIndex = 68;
         this.ButtonControlgearFailure.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonControlgearFailure.TextMargin = 4;
         this.ButtonControlgearFailure.TextXOffset = 0;
         this.ButtonControlgearFailure.TextYOffset = 0;
         this.ButtonControlgearFailure.Click += new System.EventHandler(this.ButtonControlgearFailure_Click);
         this.ButtonControlgearFailure.DoubleClick += new System.EventHandler(this.ButtonControlgearFailure_Click);
         // 
         // ButtonLampPowerOn
         // 
         this.ButtonLampPowerOn.BackColor = System.Drawing.Color.Transparent;
         this.ButtonLampPowerOn.ButtonText = "Lamp Power On";
         this.ButtonLampPowerOn.Clickable = true;
         this.ButtonLampPowerOn.EnableHoverAnimation = false;
         this.ButtonLampPowerOn.EnableMouseButtonActionByKey = true;
         this.ButtonLampPowerOn.FontSizeScale = 1F;
         this.ButtonLampPowerOn.HoverAnimationRate = 30;
         this.ButtonLampPowerOn.IsVirtualDisabled = false;
         this.ButtonLampPowerOn.Location = new System.Drawing.Point(204, 452);
         this.ButtonLampPowerOn.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonLampPowerOn.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonLampPowerOn.Name = "ButtonLampPowerOn";
         this.ButtonLampPowerOn.ProgressAnimationRate = 4;
         this.ButtonLampPowerOn.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
         this.ButtonLampPowerOn.ShowFocus = false;
         this.ButtonLampPowerOn.ShowProgressAnimation = false;
         this.ButtonLampPowerOn.ShowProgressAnimationVertical = false;
         this.ButtonLampPowerOn.Size = new System.Drawing.Size(96, 24);
         this.ButtonLampPowerOn.TabIndex = 72;
         this.ButtonLampPowerOn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonLampPowerOn.TextMargin = 4;
         this.ButtonLampPowerOn.TextXOffset = 0;
         this.ButtonLampPowerOn.TextYOffset = 0;
         this.ButtonLampPowerOn.Click += new System.EventHandler(this.ButtonLampPowerOn_Click);
         this.ButtonLampPowerOn.DoubleClick += new System.EventHandler(this.ButtonLampPowerOn_Click);
         // 
         // ButtonLampFailure
         // 
         this.ButtonLampFailure.BackColor = System.Drawing.Color.Transparent;
         this.ButtonLampFailure.ButtonText = "Lamp Failure";
         this.ButtonLampFailure.Clickable = true;
         this.ButtonLampFailure.EnableHoverAnimation = false;
         this.ButtonLampFailure.EnableMouseButtonActionByKey = true;
         this.ButtonLampFailure.FontSizeScale = 1F;
         this.ButtonLampFailure.HoverAnimationRate = 30;
         this.ButtonLampFailure.IsVirtualDisabled = false;
         this.ButtonLampFailure.Location = new System.Drawing.Point(4, 452);
         this.ButtonLampFailure.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonLampFailure.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonLampFailure.Name = "ButtonLampFailure";
         this.ButtonLampFailure.ProgressAnimationRate = 4;
         this.ButtonLampFailure.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
         this.ButtonLampFailure.ShowFocus = true;
         this.ButtonLampFailure.ShowProgressAnimation = false;
         this.ButtonLampFailure.ShowProgressAnimationVertical = false;
         this.ButtonLampFailure.Size = new System.Drawing.Size(96, 24);
         this.ButtonLampFailure.TabIndex = 70;
         this.ButtonLampFailure.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonLampFailure.TextMargin = 4;
         this.ButtonLampFailure.TextXOffset = 0;
         this.ButtonLampFailure.TextYOffset = 0;
         this.ButtonLampFailure.Click += new System.EventHandler(this.ButtonLampFailure_Click);
         this.ButtonLampFailure.DoubleClick += new System.EventHandler(this.ButtonLampFailure_Click);
         // 
         // ButtonControlGearPresent
         // 
         this.ButtonControlGearPresent.BackColor = System.Drawing.Color.Transparent;
         this.ButtonControlGearPresent.ButtonText = "Control Gear Present";
         this.ButtonControlGearPresent.Clickable = true;
         this.ButtonControlGearPresent.EnableHoverAnimation = false;
         this.ButtonControlGearPresent.EnableMouseButtonActionByKey = true;
         this.ButtonControlGearPresent.FontSizeScale = 0.8F;
         this.ButtonControlGearPresent.HoverAnimationRate = 30;
         this.ButtonControlGearPresent.IsVirtualDisabled = false;
         this.ButtonControlGearPresent.Location = new System.Drawing.Point(4, 396);
         this.ButtonControlGearPresent.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonControlGearPresent.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonControlGearPresent.Name = "ButtonControlGearPresent";
         this.ButtonControlGearPresent.ProgressAnimationRate = 4;
         this.ButtonControlGearPresent.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
         this.ButtonControlGearPresent.ShowFocus = true;
         this.ButtonControlGearPresent.ShowProgressAnimation = false;
         this.ButtonControlGearPresent.ShowProgressAnimationVertical = false;
         this.ButtonControlGearPresent.Size = new System.Drawing.Size(96, 24);
         this.ButtonControlGearPresent.TabIndex = 64;
         this.ButtonControlGearPresent.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonControlGearPresent.TextMargin = 4;
         this.ButtonControlGearPresent.TextXOffset = 0;
         this.ButtonControlGearPresent.TextYOffset = 0;
         this.ButtonControlGearPresent.Click += new System.EventHandler(this.ButtonControlGearPresent_Click);
         this.ButtonControlGearPresent.DoubleClick += new System.EventHandler(this.ButtonControlGearPresent_Click);
         // 
         // ButtonStatus
         // 
         this.ButtonStatus.BackColor = System.Drawing.Color.Transparent;
         this.ButtonStatus.ButtonText = "Status";
         this.ButtonStatus.Clickable = true;
         this.ButtonStatus.EnableHoverAnimation = false;
         this.ButtonStatus.EnableMouseButtonActionByKey = true;
         this.ButtonStatus.FontSizeScale = 1F;
         this.ButtonStatus.HoverAnimationRate = 30;
         this.ButtonStatus.IsVirtualDisabled = false;
         this.ButtonStatus.Location = new System.Drawing.Point(4, 424);
         this.ButtonStatus.Margin = new System.Windows.Forms.Padding(2);
         this.ButtonStatus.MinimumSize = new System.Drawing.Size(0, 24);
         this.ButtonStatus.Name = "ButtonStatus";
         this.ButtonStatus.ProgressAnimationRate = 4;
         this.ButtonStatus.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
         this.ButtonStatus.ShowFocus = true;
         this.ButtonStatus.ShowProgressAnimation = false;
         this.ButtonStatus.ShowProgressAnimationVertical = false;
         this.ButtonStatus.Size = new System.Drawing.Size(96, 24);
         this.ButtonStatus.TabIndex = 66;
         this.ButtonStatus.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.ButtonStatus.TextMargin = 4;
         this.ButtonStatus.TextXOffset = 0;
         this.ButtonStatus.TextYOffset = 0;
         this.ButtonStatus.Click += new System.EventHandler(this.ButtonStatus_Click);
         this.ButtonStatus.DoubleClick += new System.EventHandler(this.ButtonStatus_Click);
         // 
         // QueryAllBtn
         // 
         this.QueryAllBtn.BackColor = System.Drawing.Color.Transparent;
         this.QueryAllBtn.ButtonText = "Query all";
         this.QueryAllBtn.Clickable = true;
         this.QueryAllBtn.EnableHoverAnimation = false;
         this.QueryAllBtn.EnableMouseButtonActionByKey = true;
         this.QueryAllBtn.FontSizeScale = 1F;
         this.QueryAllBtn.HoverAnimationRate = 30;
         this.QueryAllBtn.IsVirtualDisabled = false;
         this.QueryAllBtn.Location = new System.Drawing.Point(4, 4);
         this.QueryAllBtn.Margin = new System.Windows.Forms.Padding(2);
         this.QueryAllBtn.MinimumSize = new System.Drawing.Size(0, 24);
         this.QueryAllBtn.Name = "QueryAllBtn";
         this.QueryAllBtn.ProgressAnimationRate = 4;
         this.QueryAllBtn.ShowFocus = true;
         this.QueryAllBtn.ShowProgressAnimation = false;
         this.QueryAllBtn.ShowProgressAnimationVertical = false;
         this.QueryAllBtn.Size = new System.Drawing.Size(396, 24);
         this.QueryAllBtn.TabIndex = 0;
         this.QueryAllBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.QueryAllBtn.TextMargin = 4;
         this.QueryAllBtn.TextXOffset = 0;
         this.QueryAllBtn.TextYOffset = 0;
         this.QueryAllBtn.Click += new System.EventHandler(this.QueryAllBtn_Click);
         this.QueryAllBtn.DoubleClick += new System.EventHandler(this.QueryAllBtn_Click);
         // 
         // cMediatorQueryControl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.ButtonSceneLevel);
         this.Controls.Add(this.cb_Group_15);
         this.Controls.Add(this.cb_Group_14);
         this.Controls.Add(this.cb_Group_13);
         this.Controls.Add(this.cb_Group_12);
         this.Controls.Add(this.cb_Group_11);
         this.Controls.Add(this.cb_Group_10);
         this.Controls.Add(this.cb_Group_9);
         this.Controls.Add(this.cb_Group_8);
         this.Controls.Add(this.cb_Group_7);
         this.Controls.Add(this.cb_Group_6);
         this.Controls.Add(this.cb_Group_5);
         this.Controls.Add(this.cb_Group_4);
         this.Controls.Add(this.cb_Group_3);
         this.Controls.Add(this.cb_Group_2);
         this.Controls.Add(this.cb_Group_1);
         this.Controls.Add(this.cb_Group_0);
         this.Controls.Add(this.TextBoxManufacturerMode);
         this.Controls.Add(this.TextBoxOperatingMode);
         this.Controls.Add(this.TextBoxLightSourceType);
         this.Controls.Add(this.TextBoxScene15);
         this.Controls.Add(this.TextBoxExtendedFadeTime2);
         this.Controls.Add(this.TextBoxScene7);
         this.Controls.Add(this.TextBoxScene14);
         this.Controls.Add(this.TextBoxScene6);
         this.Controls.Add(this.TextBoxScene13);
         this.Controls.Add(this.TextBoxScene5);
         this.Controls.Add(this.TextBoxScene12);
         this.Controls.Add(this.TextBoxScene4);
         this.Controls.Add(this.TextBoxScene11);
         this.Controls.Add(this.TextBoxScene3);
         this.Controls.Add(this.TextBoxScene10);
         this.Controls.Add(this.TextBoxScene2);
         this.Controls.Add(this.TextBoxScene9);
         this.Controls.Add(this.TextBoxScene1);
         this.Controls.Add(this.TextBoxScene8);
         this.Controls.Add(this.TextBoxScene0);
         this.Controls.Add(this.TextBoxExtendedFadeTime);
         this.Controls.Add(this.TextBoxExtendedFadeTime1);
         this.Controls.Add(this.TextBoxFadeRate);
         this.Controls.Add(this.TextBoxFadeTime);
         this.Controls.Add(this.TextBoxSystemFailureLevel);
         this.Controls.Add(this.TextBoxPowerOnLevel);
         this.Controls.Add(this.TextBoxMaxLevel);
         this.Controls.Add(this.TextBoxMinLevel);
         this.Controls.Add(this.TextBoxPhysicalMin);
         this.Controls.Add(this.TextBoxNextDeviceType);
         this.Controls.Add(this.TextBoxDeviceType);
         this.Controls.Add(this.TextBoxVersionNumber);
         this.Controls.Add(this.TextBoxRandomAddress);
         this.Controls.Add(this.TextBoxMissingShortAddress);
         this.Controls.Add(this.TextBoxPowerFailure);
         this.Controls.Add(this.TextBoxActualLevel);
         this.Controls.Add(this.ButtonManufacturerMode);
         this.Controls.Add(this.ButtonOperatingMode);
         this.Controls.Add(this.ButtonLightSourceType);
         this.Controls.Add(this.ButtonExtendedFadeTime);
         this.Controls.Add(this.ButtonFadeTimeRate);
         this.Controls.Add(this.ButtonSystemFailureLevel);
         this.Controls.Add(this.ButtonPowerOnLevel);
         this.Controls.Add(this.TextBoxDTR2);
         this.Controls.Add(this.TextBoxDTR1);
         this.Controls.Add(this.TextBoxDTR0);
         this.Controls.Add(this.ButtonMaxLevel);
         this.Controls.Add(this.TextBoxResetState);
         this.Controls.Add(this.ButtonMinLevel);
         this.Controls.Add(this.TextBoxLimitError);
         this.Controls.Add(this.ButtonPhysicalMin);
         this.Controls.Add(this.ButtonNextDeviceType);
         this.Controls.Add(this.ButtonDeviceType);
         this.Controls.Add(this.TextBoxLampPowerOn);
         this.Controls.Add(this.ButtonVersionNumber);
         this.Controls.Add(this.TextBoxControlGearFailure);
         this.Controls.Add(this.TextBoxLampFailure);
         this.Controls.Add(this.ButtonGroup);
         this.Controls.Add(this.ButtonRandomAddress);
         this.Controls.Add(this.TextBoxControlGearPresent);
         this.Controls.Add(this.ButtonMissingShortAddress);
         this.Controls.Add(this.ButtonPowerFailure);
         this.Controls.Add(this.ButtonActualLevel);
         this.Controls.Add(this.TextBoxStatus);
         this.Controls.Add(this.ButtonDTR);
         this.Controls.Add(this.ButtonResetState);
         this.Controls.Add(this.ButtonLimitError);
         this.Controls.Add(this.ButtonControlgearFailure);
         this.Controls.Add(this.ButtonLampPowerOn);
         this.Controls.Add(this.ButtonLampFailure);
         this.Controls.Add(this.ButtonControlGearPresent);
         this.Controls.Add(this.ButtonStatus);
         this.Controls.Add(this.QueryAllBtn);
         this.DoubleBuffered = true;
         this.Margin = new System.Windows.Forms.Padding(2);
         this.Name = "cMediatorQueryControl";
         this.Size = new System.Drawing.Size(404, 620);
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion
   }
}
