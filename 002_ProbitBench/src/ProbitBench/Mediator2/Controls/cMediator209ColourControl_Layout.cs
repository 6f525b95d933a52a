/*
 * Creates and positions the buttons, text boxes and the 0 to 5 drop-down, and routes every
 * button's Click and DoubleClick to ButtonClick_Handler.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ProbitBench.Mediator2.Controls;
using ProbitConstants.DALI;
using SupportLibrary.LimitedText;
using PelvoLia.MediatorTextBox;
using SkinDesign.PelvoLia.Button;
using ProbitConstants.DALI.Constants2;

namespace ProbitBench.Mediator2.Controls
{
    internal partial class cMediator209ColourControl
    {
        private void InitializeComponent()
        {
            this.dd_209PrimaryN = new System.Windows.Forms.ComboBox();
            this.TextBox209TempRGBWAFControl = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox209TempA = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox209TempG = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox209TempW = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox209TempR = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox209TempF = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox209TempPrimaryN = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox209TempB = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox209TempTc = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox209TempY = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox209TempX = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.Button209SetTempTc = new SkinDesign.PelvoLia.Button.cButton();
            this.Button209SetTempXY = new SkinDesign.PelvoLia.Button.cButton();
            this.Button209TcStepWarmer = new SkinDesign.PelvoLia.Button.cButton();
            this.Button209YStepDown = new SkinDesign.PelvoLia.Button.cButton();
            this.Button209SetTempRGBWAFControl = new SkinDesign.PelvoLia.Button.cButton();
            this.Button209SetTempWAF = new SkinDesign.PelvoLia.Button.cButton();
            this.Button209SetTempRGB = new SkinDesign.PelvoLia.Button.cButton();
            this.Button209TempPrimaryN = new SkinDesign.PelvoLia.Button.cButton();
            this.Button209TcStepCooler = new SkinDesign.PelvoLia.Button.cButton();
            this.Button209YStepUp = new SkinDesign.PelvoLia.Button.cButton();
            this.Button209CopyReportToTemp = new SkinDesign.PelvoLia.Button.cButton();
            this.Button209Activate = new SkinDesign.PelvoLia.Button.cButton();
            this.Button209XStepDown = new SkinDesign.PelvoLia.Button.cButton();
            this.Button209XStepUp = new SkinDesign.PelvoLia.Button.cButton();
            this.SuspendLayout();
            // 
            // dd_209PrimaryN
            // 
            this.dd_209PrimaryN.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.dd_209PrimaryN.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.dd_209PrimaryN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dd_209PrimaryN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dd_209PrimaryN.FormattingEnabled = true;
            this.dd_209PrimaryN.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.dd_209PrimaryN.Location = new System.Drawing.Point(204, 200);
            this.dd_209PrimaryN.Margin = new System.Windows.Forms.Padding(2);
            this.dd_209PrimaryN.MaxDropDownItems = 6;
            this.dd_209PrimaryN.Name = "dd_209PrimaryN";
            this.dd_209PrimaryN.Size = new System.Drawing.Size(63, 21);
            this.dd_209PrimaryN.TabIndex = 14;
            // 
            // TextBox209TempRGBWAFControl
            // 
            this.TextBox209TempRGBWAFControl.AcceptsReturn = true;
            this.TextBox209TempRGBWAFControl.AcceptsTab = true;
            this.TextBox209TempRGBWAFControl.Location = new System.Drawing.Point(204, 312);
            this.TextBox209TempRGBWAFControl.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox209TempRGBWAFControl.MaxLength = 3;
            this.TextBox209TempRGBWAFControl.Name = "TextBox209TempRGBWAFControl";
            this.TextBox209TempRGBWAFControl.Size = new System.Drawing.Size(196, 20);
            this.TextBox209TempRGBWAFControl.TabIndex = 25;
            this.TextBox209TempRGBWAFControl.Text = "255";
            this.TextBox209TempRGBWAFControl.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox209TempRGBWAFControl.UseAnimation = false;
            // 
            // TextBox209TempA
            // 
            this.TextBox209TempA.AcceptsReturn = true;
            this.TextBox209TempA.AcceptsTab = true;
            this.TextBox209TempA.Location = new System.Drawing.Point(271, 284);
            this.TextBox209TempA.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox209TempA.MaxLength = 3;
            this.TextBox209TempA.Name = "TextBox209TempA";
            this.TextBox209TempA.Size = new System.Drawing.Size(62, 20);
            this.TextBox209TempA.TabIndex = 22;
            this.TextBox209TempA.Text = "255";
            this.TextBox209TempA.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox209TempA.UseAnimation = false;
            // 
            // TextBox209TempG
            // 
            this.TextBox209TempG.AcceptsReturn = true;
            this.TextBox209TempG.AcceptsTab = true;
            this.TextBox209TempG.Location = new System.Drawing.Point(271, 256);
            this.TextBox209TempG.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox209TempG.MaxLength = 3;
            this.TextBox209TempG.Name = "TextBox209TempG";
            this.TextBox209TempG.Size = new System.Drawing.Size(62, 20);
            this.TextBox209TempG.TabIndex = 18;
            this.TextBox209TempG.Text = "255";
            this.TextBox209TempG.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox209TempG.UseAnimation = false;
            // 
            // TextBox209TempW
            // 
            this.TextBox209TempW.AcceptsReturn = true;
            this.TextBox209TempW.AcceptsTab = true;
            this.TextBox209TempW.Location = new System.Drawing.Point(204, 284);
            this.TextBox209TempW.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox209TempW.MaxLength = 3;
            this.TextBox209TempW.Name = "TextBox209TempW";
            this.TextBox209TempW.Size = new System.Drawing.Size(63, 20);
            this.TextBox209TempW.TabIndex = 21;
            this.TextBox209TempW.Text = "255";
            this.TextBox209TempW.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox209TempW.UseAnimation = false;
            // 
            // TextBox209TempR
            // 
            this.TextBox209TempR.AcceptsReturn = true;
            this.TextBox209TempR.AcceptsTab = true;
            this.TextBox209TempR.Location = new System.Drawing.Point(204, 256);
            this.TextBox209TempR.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox209TempR.MaxLength = 3;
            this.TextBox209TempR.Name = "TextBox209TempR";
            this.TextBox209TempR.Size = new System.Drawing.Size(63, 20);
            this.TextBox209TempR.TabIndex = 17;
            this.TextBox209TempR.Text = "255";
            this.TextBox209TempR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox209TempR.UseAnimation = false;
            // 
            // TextBox209TempF
            // 
            this.TextBox209TempF.AcceptsReturn = true;
            this.TextBox209TempF.AcceptsTab = true;
            this.TextBox209TempF.Location = new System.Drawing.Point(337, 284);
            this.TextBox209TempF.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox209TempF.MaxLength = 3;
            this.TextBox209TempF.Name = "TextBox209TempF";
            this.TextBox209TempF.Size = new System.Drawing.Size(63, 20);
            this.TextBox209TempF.TabIndex = 23;
            this.TextBox209TempF.Text = "255";
            this.TextBox209TempF.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox209TempF.UseAnimation = false;
            // 
            // TextBox209TempPrimaryN
            // 
            this.TextBox209TempPrimaryN.AcceptsReturn = true;
            this.TextBox209TempPrimaryN.AcceptsTab = true;
            this.TextBox209TempPrimaryN.Location = new System.Drawing.Point(271, 200);
            this.TextBox209TempPrimaryN.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox209TempPrimaryN.MaxLength = 5;
            this.TextBox209TempPrimaryN.Name = "TextBox209TempPrimaryN";
            this.TextBox209TempPrimaryN.Size = new System.Drawing.Size(129, 20);
            this.TextBox209TempPrimaryN.TabIndex = 15;
            this.TextBox209TempPrimaryN.Text = "255";
            this.TextBox209TempPrimaryN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox209TempPrimaryN.UseAnimation = false;
            // 
            // TextBox209TempB
            // 
            this.TextBox209TempB.AcceptsReturn = true;
            this.TextBox209TempB.AcceptsTab = true;
            this.TextBox209TempB.Location = new System.Drawing.Point(337, 256);
            this.TextBox209TempB.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox209TempB.MaxLength = 3;
            this.TextBox209TempB.Name = "TextBox209TempB";
            this.TextBox209TempB.Size = new System.Drawing.Size(63, 20);
            this.TextBox209TempB.TabIndex = 19;
            this.TextBox209TempB.Text = "255";
            this.TextBox209TempB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox209TempB.UseAnimation = false;
            // 
            // TextBox209TempTc
            // 
            this.TextBox209TempTc.AcceptsReturn = true;
            this.TextBox209TempTc.AcceptsTab = true;
            this.TextBox209TempTc.Location = new System.Drawing.Point(204, 144);
            this.TextBox209TempTc.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox209TempTc.MaxLength = 5;
            this.TextBox209TempTc.Name = "TextBox209TempTc";
            this.TextBox209TempTc.Size = new System.Drawing.Size(196, 20);
            this.TextBox209TempTc.TabIndex = 12;
            this.TextBox209TempTc.Text = "255";
            this.TextBox209TempTc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox209TempTc.UseAnimation = false;
            // 
            // TextBox209TempY
            // 
            this.TextBox209TempY.AcceptsReturn = true;
            this.TextBox209TempY.AcceptsTab = true;
            this.TextBox209TempY.Location = new System.Drawing.Point(304, 116);
            this.TextBox209TempY.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox209TempY.MaxLength = 5;
            this.TextBox209TempY.Name = "TextBox209TempY";
            this.TextBox209TempY.Size = new System.Drawing.Size(96, 20);
            this.TextBox209TempY.TabIndex = 10;
            this.TextBox209TempY.Text = "255";
            this.TextBox209TempY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox209TempY.UseAnimation = false;
            // 
            // TextBox209TempX
            // 
            this.TextBox209TempX.AcceptsReturn = true;
            this.TextBox209TempX.AcceptsTab = true;
            this.TextBox209TempX.Location = new System.Drawing.Point(204, 116);
            this.TextBox209TempX.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox209TempX.MaxLength = 5;
            this.TextBox209TempX.Name = "TextBox209TempX";
            this.TextBox209TempX.Size = new System.Drawing.Size(96, 20);
            this.TextBox209TempX.TabIndex = 9;
            this.TextBox209TempX.Text = "255";
            this.TextBox209TempX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox209TempX.UseAnimation = false;
            // 
            // Button209SetTempTc
            // 
            this.Button209SetTempTc.BackColor = System.Drawing.Color.Transparent;
            this.Button209SetTempTc.ButtonText = "Set Temp. Tc";
            this.Button209SetTempTc.Clickable = true;
            this.Button209SetTempTc.EnableHoverAnimation = false;
            this.Button209SetTempTc.EnableMouseButtonActionByKey = true;
            this.Button209SetTempTc.FontSizeScale = 1F;
            this.Button209SetTempTc.HoverAnimationRate = 30;
            this.Button209SetTempTc.IsVirtualDisabled = false;
            this.Button209SetTempTc.Location = new System.Drawing.Point(4, 144);
            this.Button209SetTempTc.Margin = new System.Windows.Forms.Padding(2);
            this.Button209SetTempTc.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button209SetTempTc.Name = "Button209SetTempTc";
            this.Button209SetTempTc.ProgressAnimationRate = 4;
            this.Button209SetTempTc.ShowFocus = true;
            this.Button209SetTempTc.ShowProgressAnimation = false;
            this.Button209SetTempTc.ShowProgressAnimationVertical = false;
            this.Button209SetTempTc.Size = new System.Drawing.Size(196, 24);
            this.Button209SetTempTc.TabIndex = 11;
            this.Button209SetTempTc.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button209SetTempTc.TextMargin = 4;
            this.Button209SetTempTc.TextXOffset = 0;
            this.Button209SetTempTc.TextYOffset = 0;
            this.Button209SetTempTc.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.Button209SetTempTc.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // Button209SetTempXY
            // 
            this.Button209SetTempXY.BackColor = System.Drawing.Color.Transparent;
            this.Button209SetTempXY.ButtonText = "Set Temp. X / Y";
            this.Button209SetTempXY.Clickable = true;
            this.Button209SetTempXY.EnableHoverAnimation = false;
            this.Button209SetTempXY.EnableMouseButtonActionByKey = true;
            this.Button209SetTempXY.FontSizeScale = 1F;
            this.Button209SetTempXY.HoverAnimationRate = 30;
            this.Button209SetTempXY.IsVirtualDisabled = false;
            this.Button209SetTempXY.Location = new System.Drawing.Point(4, 116);
            this.Button209SetTempXY.Margin = new System.Windows.Forms.Padding(2);
            this.Button209SetTempXY.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button209SetTempXY.Name = "Button209SetTempXY";
            this.Button209SetTempXY.ProgressAnimationRate = 4;
            this.Button209SetTempXY.ShowFocus = true;
            this.Button209SetTempXY.ShowProgressAnimation = false;
            this.Button209SetTempXY.ShowProgressAnimationVertical = false;
            this.Button209SetTempXY.Size = new System.Drawing.Size(196, 24);
            this.Button209SetTempXY.TabIndex = 8;
            this.Button209SetTempXY.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button209SetTempXY.TextMargin = 4;
            this.Button209SetTempXY.TextXOffset = 0;
            this.Button209SetTempXY.TextYOffset = 0;
            this.Button209SetTempXY.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.Button209SetTempXY.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // Button209TcStepWarmer
            // 
            this.Button209TcStepWarmer.BackColor = System.Drawing.Color.Transparent;
            this.Button209TcStepWarmer.ButtonText = "Tc Step Warmer";
            this.Button209TcStepWarmer.Clickable = true;
            this.Button209TcStepWarmer.EnableHoverAnimation = false;
            this.Button209TcStepWarmer.EnableMouseButtonActionByKey = true;
            this.Button209TcStepWarmer.FontSizeScale = 1F;
            this.Button209TcStepWarmer.HoverAnimationRate = 30;
            this.Button209TcStepWarmer.IsVirtualDisabled = false;
            this.Button209TcStepWarmer.Location = new System.Drawing.Point(204, 4);
            this.Button209TcStepWarmer.Margin = new System.Windows.Forms.Padding(2);
            this.Button209TcStepWarmer.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button209TcStepWarmer.Name = "Button209TcStepWarmer";
            this.Button209TcStepWarmer.ProgressAnimationRate = 4;
            this.Button209TcStepWarmer.ShowFocus = true;
            this.Button209TcStepWarmer.ShowProgressAnimation = false;
            this.Button209TcStepWarmer.ShowProgressAnimationVertical = false;
            this.Button209TcStepWarmer.Size = new System.Drawing.Size(196, 24);
            this.Button209TcStepWarmer.TabIndex = 4;
            this.Button209TcStepWarmer.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button209TcStepWarmer.TextMargin = 4;
            this.Button209TcStepWarmer.TextXOffset = 0;
            this.Button209TcStepWarmer.TextYOffset = 0;
            this.Button209TcStepWarmer.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.Button209TcStepWarmer.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // Button209YStepDown
            // 
            this.Button209YStepDown.BackColor = System.Drawing.Color.Transparent;
            this.Button209YStepDown.ButtonText = "Y Step Down";
            this.Button209YStepDown.Clickable = true;
            this.Button209YStepDown.EnableHoverAnimation = false;
            this.Button209YStepDown.EnableMouseButtonActionByKey = true;
            this.Button209YStepDown.FontSizeScale = 1F;
            this.Button209YStepDown.HoverAnimationRate = 30;
            this.Button209YStepDown.IsVirtualDisabled = false;
            this.Button209YStepDown.Location = new System.Drawing.Point(104, 32);
            this.Button209YStepDown.Margin = new System.Windows.Forms.Padding(2);
            this.Button209YStepDown.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button209YStepDown.Name = "Button209YStepDown";
            this.Button209YStepDown.ProgressAnimationRate = 4;
            this.Button209YStepDown.ShowFocus = true;
            this.Button209YStepDown.ShowProgressAnimation = false;
            this.Button209YStepDown.ShowProgressAnimationVertical = false;
            this.Button209YStepDown.Size = new System.Drawing.Size(96, 24);
            this.Button209YStepDown.TabIndex = 3;
            this.Button209YStepDown.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button209YStepDown.TextMargin = 4;
            this.Button209YStepDown.TextXOffset = 0;
            this.Button209YStepDown.TextYOffset = 0;
            this.Button209YStepDown.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.Button209YStepDown.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // Button209SetTempRGBWAFControl
            // 
            this.Button209SetTempRGBWAFControl.BackColor = System.Drawing.Color.Transparent;
            this.Button209SetTempRGBWAFControl.ButtonText = "Set Temp. RGBWAF Control";
            this.Button209SetTempRGBWAFControl.Clickable = true;
            this.Button209SetTempRGBWAFControl.EnableHoverAnimation = false;
            this.Button209SetTempRGBWAFControl.EnableMouseButtonActionByKey = true;
            this.Button209SetTempRGBWAFControl.FontSizeScale = 1F;
            this.Button209SetTempRGBWAFControl.HoverAnimationRate = 30;
            this.Button209SetTempRGBWAFControl.IsVirtualDisabled = false;
            this.Button209SetTempRGBWAFControl.Location = new System.Drawing.Point(4, 312);
            this.Button209SetTempRGBWAFControl.Margin = new System.Windows.Forms.Padding(2);
            this.Button209SetTempRGBWAFControl.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button209SetTempRGBWAFControl.Name = "Button209SetTempRGBWAFControl";
            this.Button209SetTempRGBWAFControl.ProgressAnimationRate = 4;
            this.Button209SetTempRGBWAFControl.ShowFocus = true;
            this.Button209SetTempRGBWAFControl.ShowProgressAnimation = false;
            this.Button209SetTempRGBWAFControl.ShowProgressAnimationVertical = false;
            this.Button209SetTempRGBWAFControl.Size = new System.Drawing.Size(196, 24);
            this.Button209SetTempRGBWAFControl.TabIndex = 24;
            this.Button209SetTempRGBWAFControl.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button209SetTempRGBWAFControl.TextMargin = 4;
            this.Button209SetTempRGBWAFControl.TextXOffset = 0;
            this.Button209SetTempRGBWAFControl.TextYOffset = 0;
            this.Button209SetTempRGBWAFControl.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.Button209SetTempRGBWAFControl.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // Button209SetTempWAF
            // 
            this.Button209SetTempWAF.BackColor = System.Drawing.Color.Transparent;
            this.Button209SetTempWAF.ButtonText = "Set Temp. WAF";
            this.Button209SetTempWAF.Clickable = true;
            this.Button209SetTempWAF.EnableHoverAnimation = false;
            this.Button209SetTempWAF.EnableMouseButtonActionByKey = true;
            this.Button209SetTempWAF.FontSizeScale = 1F;
            this.Button209SetTempWAF.HoverAnimationRate = 30;
            this.Button209SetTempWAF.IsVirtualDisabled = false;
            this.Button209SetTempWAF.Location = new System.Drawing.Point(4, 284);
            this.Button209SetTempWAF.Margin = new System.Windows.Forms.Padding(2);
            this.Button209SetTempWAF.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button209SetTempWAF.Name = "Button209SetTempWAF";
            this.Button209SetTempWAF.ProgressAnimationRate = 4;
            this.Button209SetTempWAF.ShowFocus = true;
            this.Button209SetTempWAF.ShowProgressAnimation = false;
            this.Button209SetTempWAF.ShowProgressAnimationVertical = false;
            this.Button209SetTempWAF.Size = new System.Drawing.Size(196, 24);
            this.Button209SetTempWAF.TabIndex = 20;
            this.Button209SetTempWAF.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button209SetTempWAF.TextMargin = 4;
            this.Button209SetTempWAF.TextXOffset = 0;
            this.Button209SetTempWAF.TextYOffset = 0;
            this.Button209SetTempWAF.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.Button209SetTempWAF.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // Button209SetTempRGB
            // 
            this.Button209SetTempRGB.BackColor = System.Drawing.Color.Transparent;
            this.Button209SetTempRGB.ButtonText = "Set Temp. RGB";
            this.Button209SetTempRGB.Clickable = true;
            this.Button209SetTempRGB.EnableHoverAnimation = false;
            this.Button209SetTempRGB.EnableMouseButtonActionByKey = true;
            this.Button209SetTempRGB.FontSizeScale = 1F;
            this.Button209SetTempRGB.HoverAnimationRate = 30;
            this.Button209SetTempRGB.IsVirtualDisabled = false;
            this.Button209SetTempRGB.Location = new System.Drawing.Point(4, 256);
            this.Button209SetTempRGB.Margin = new System.Windows.Forms.Padding(2);
            this.Button209SetTempRGB.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button209SetTempRGB.Name = "Button209SetTempRGB";
            this.Button209SetTempRGB.ProgressAnimationRate = 4;
            this.Button209SetTempRGB.ShowFocus = true;
            this.Button209SetTempRGB.ShowProgressAnimation = false;
            this.Button209SetTempRGB.ShowProgressAnimationVertical = false;
            this.Button209SetTempRGB.Size = new System.Drawing.Size(196, 24);
            this.Button209SetTempRGB.TabIndex = 16;
            this.Button209SetTempRGB.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button209SetTempRGB.TextMargin = 4;
            this.Button209SetTempRGB.TextXOffset = 0;
            this.Button209SetTempRGB.TextYOffset = 0;
            this.Button209SetTempRGB.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.Button209SetTempRGB.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // Button209TempPrimaryN
            // 
            this.Button209TempPrimaryN.BackColor = System.Drawing.Color.Transparent;
            this.Button209TempPrimaryN.ButtonText = "Set Temp. Primary N";
            this.Button209TempPrimaryN.Clickable = true;
            this.Button209TempPrimaryN.EnableHoverAnimation = false;
            this.Button209TempPrimaryN.EnableMouseButtonActionByKey = true;
            this.Button209TempPrimaryN.FontSizeScale = 1F;
            this.Button209TempPrimaryN.HoverAnimationRate = 30;
            this.Button209TempPrimaryN.IsVirtualDisabled = false;
            this.Button209TempPrimaryN.Location = new System.Drawing.Point(4, 200);
            this.Button209TempPrimaryN.Margin = new System.Windows.Forms.Padding(2);
            this.Button209TempPrimaryN.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button209TempPrimaryN.Name = "Button209TempPrimaryN";
            this.Button209TempPrimaryN.ProgressAnimationRate = 4;
            this.Button209TempPrimaryN.ShowFocus = true;
            this.Button209TempPrimaryN.ShowProgressAnimation = false;
            this.Button209TempPrimaryN.ShowProgressAnimationVertical = false;
            this.Button209TempPrimaryN.Size = new System.Drawing.Size(196, 24);
            this.Button209TempPrimaryN.TabIndex = 13;
            this.Button209TempPrimaryN.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button209TempPrimaryN.TextMargin = 4;
            this.Button209TempPrimaryN.TextXOffset = 0;
            this.Button209TempPrimaryN.TextYOffset = 0;
            this.Button209TempPrimaryN.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.Button209TempPrimaryN.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // Button209TcStepCooler
            // 
            this.Button209TcStepCooler.BackColor = System.Drawing.Color.Transparent;
            this.Button209TcStepCooler.ButtonText = "Tc Step Cooler";
            this.Button209TcStepCooler.Clickable = true;
            this.Button209TcStepCooler.EnableHoverAnimation = false;
            this.Button209TcStepCooler.EnableMouseButtonActionByKey = true;
            this.Button209TcStepCooler.FontSizeScale = 1F;
            this.Button209TcStepCooler.HoverAnimationRate = 30;
            this.Button209TcStepCooler.IsVirtualDisabled = false;
            this.Button209TcStepCooler.Location = new System.Drawing.Point(204, 32);
            this.Button209TcStepCooler.Margin = new System.Windows.Forms.Padding(2);
            this.Button209TcStepCooler.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button209TcStepCooler.Name = "Button209TcStepCooler";
            this.Button209TcStepCooler.ProgressAnimationRate = 4;
            this.Button209TcStepCooler.ShowFocus = true;
            this.Button209TcStepCooler.ShowProgressAnimation = false;
            this.Button209TcStepCooler.ShowProgressAnimationVertical = false;
            this.Button209TcStepCooler.Size = new System.Drawing.Size(196, 24);
            this.Button209TcStepCooler.TabIndex = 5;
            this.Button209TcStepCooler.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button209TcStepCooler.TextMargin = 4;
            this.Button209TcStepCooler.TextXOffset = 0;
            this.Button209TcStepCooler.TextYOffset = 0;
            this.Button209TcStepCooler.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.Button209TcStepCooler.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // Button209YStepUp
            // 
            this.Button209YStepUp.BackColor = System.Drawing.Color.Transparent;
            this.Button209YStepUp.ButtonText = "Y Step Up";
            this.Button209YStepUp.Clickable = true;
            this.Button209YStepUp.EnableHoverAnimation = false;
            this.Button209YStepUp.EnableMouseButtonActionByKey = true;
            this.Button209YStepUp.FontSizeScale = 1F;
            this.Button209YStepUp.HoverAnimationRate = 30;
            this.Button209YStepUp.IsVirtualDisabled = false;
            this.Button209YStepUp.Location = new System.Drawing.Point(104, 4);
            this.Button209YStepUp.Margin = new System.Windows.Forms.Padding(2);
            this.Button209YStepUp.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button209YStepUp.Name = "Button209YStepUp";
            this.Button209YStepUp.ProgressAnimationRate = 4;
            this.Button209YStepUp.ShowFocus = true;
            this.Button209YStepUp.ShowProgressAnimation = false;
            this.Button209YStepUp.ShowProgressAnimationVertical = false;
            this.Button209YStepUp.Size = new System.Drawing.Size(96, 24);
            this.Button209YStepUp.TabIndex = 2;
            this.Button209YStepUp.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button209YStepUp.TextMargin = 4;
            this.Button209YStepUp.TextXOffset = 0;
            this.Button209YStepUp.TextYOffset = 0;
            this.Button209YStepUp.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.Button209YStepUp.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // Button209CopyReportToTemp
            // 
            this.Button209CopyReportToTemp.BackColor = System.Drawing.Color.Transparent;
            this.Button209CopyReportToTemp.ButtonText = "Copy Report To Temp.";
            this.Button209CopyReportToTemp.Clickable = true;
            this.Button209CopyReportToTemp.EnableHoverAnimation = false;
            this.Button209CopyReportToTemp.EnableMouseButtonActionByKey = true;
            this.Button209CopyReportToTemp.FontSizeScale = 1F;
            this.Button209CopyReportToTemp.HoverAnimationRate = 30;
            this.Button209CopyReportToTemp.IsVirtualDisabled = false;
            this.Button209CopyReportToTemp.Location = new System.Drawing.Point(4, 88);
            this.Button209CopyReportToTemp.Margin = new System.Windows.Forms.Padding(2);
            this.Button209CopyReportToTemp.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button209CopyReportToTemp.Name = "Button209CopyReportToTemp";
            this.Button209CopyReportToTemp.ProgressAnimationRate = 4;
            this.Button209CopyReportToTemp.ShowFocus = true;
            this.Button209CopyReportToTemp.ShowProgressAnimation = false;
            this.Button209CopyReportToTemp.ShowProgressAnimationVertical = false;
            this.Button209CopyReportToTemp.Size = new System.Drawing.Size(196, 24);
            this.Button209CopyReportToTemp.TabIndex = 6;
            this.Button209CopyReportToTemp.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button209CopyReportToTemp.TextMargin = 4;
            this.Button209CopyReportToTemp.TextXOffset = 0;
            this.Button209CopyReportToTemp.TextYOffset = 0;
            this.Button209CopyReportToTemp.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.Button209CopyReportToTemp.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // Button209Activate
            // 
            this.Button209Activate.BackColor = System.Drawing.Color.Transparent;
            this.Button209Activate.ButtonText = "Activate";
            this.Button209Activate.Clickable = true;
            this.Button209Activate.EnableHoverAnimation = false;
            this.Button209Activate.EnableMouseButtonActionByKey = true;
            this.Button209Activate.FontSizeScale = 1F;
            this.Button209Activate.HoverAnimationRate = 30;
            this.Button209Activate.IsVirtualDisabled = false;
            this.Button209Activate.Location = new System.Drawing.Point(204, 88);
            this.Button209Activate.Margin = new System.Windows.Forms.Padding(2);
            this.Button209Activate.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button209Activate.Name = "Button209Activate";
            this.Button209Activate.ProgressAnimationRate = 4;
            this.Button209Activate.ShowFocus = true;
            this.Button209Activate.ShowProgressAnimation = false;
            this.Button209Activate.ShowProgressAnimationVertical = false;
            this.Button209Activate.Size = new System.Drawing.Size(196, 24);
            this.Button209Activate.TabIndex = 7;
            this.Button209Activate.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button209Activate.TextMargin = 4;
            this.Button209Activate.TextXOffset = 0;
            this.Button209Activate.TextYOffset = 0;
            this.Button209Activate.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.Button209Activate.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // Button209XStepDown
            // 
            this.Button209XStepDown.BackColor = System.Drawing.Color.Transparent;
            this.Button209XStepDown.ButtonText = "X Step Down";
            this.Button209XStepDown.Clickable = true;
            this.Button209XStepDown.EnableHoverAnimation = false;
            this.Button209XStepDown.EnableMouseButtonActionByKey = true;
            this.Button209XStepDown.FontSizeScale = 1F;
            this.Button209XStepDown.HoverAnimationRate = 30;
            this.Button209XStepDown.IsVirtualDisabled = false;
            this.Button209XStepDown.Location = new System.Drawing.Point(4, 32);
            this.Button209XStepDown.Margin = new System.Windows.Forms.Padding(2);
            this.Button209XStepDown.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button209XStepDown.Name = "Button209XStepDown";
            this.Button209XStepDown.ProgressAnimationRate = 4;
            this.Button209XStepDown.ShowFocus = true;
            this.Button209XStepDown.ShowProgressAnimation = false;
            this.Button209XStepDown.ShowProgressAnimationVertical = false;
            this.Button209XStepDown.Size = new System.Drawing.Size(96, 24);
            this.Button209XStepDown.TabIndex = 1;
            this.Button209XStepDown.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button209XStepDown.TextMargin = 4;
            this.Button209XStepDown.TextXOffset = 0;
            this.Button209XStepDown.TextYOffset = 0;
            this.Button209XStepDown.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.Button209XStepDown.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // Button209XStepUp
            // 
            this.Button209XStepUp.BackColor = System.Drawing.Color.Transparent;
            this.Button209XStepUp.ButtonText = "X Step Up";
            this.Button209XStepUp.Clickable = true;
            this.Button209XStepUp.EnableHoverAnimation = false;
            this.Button209XStepUp.EnableMouseButtonActionByKey = true;
            this.Button209XStepUp.FontSizeScale = 1F;
            this.Button209XStepUp.HoverAnimationRate = 30;
            this.Button209XStepUp.IsVirtualDisabled = false;
            this.Button209XStepUp.Location = new System.Drawing.Point(4, 4);
            this.Button209XStepUp.Margin = new System.Windows.Forms.Padding(2);
            this.Button209XStepUp.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button209XStepUp.Name = "Button209XStepUp";
            this.Button209XStepUp.ProgressAnimationRate = 4;
            this.Button209XStepUp.ShowFocus = true;
            this.Button209XStepUp.ShowProgressAnimation = false;
            this.Button209XStepUp.ShowProgressAnimationVertical = false;
            this.Button209XStepUp.Size = new System.Drawing.Size(96, 24);
            this.Button209XStepUp.TabIndex = 0;
            this.Button209XStepUp.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button209XStepUp.TextMargin = 4;
            this.Button209XStepUp.TextXOffset = 0;
            this.Button209XStepUp.TextYOffset = 0;
            this.Button209XStepUp.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.Button209XStepUp.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // cMediator209ColourControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dd_209PrimaryN);
            this.Controls.Add(this.TextBox209TempRGBWAFControl);
            this.Controls.Add(this.TextBox209TempA);
            this.Controls.Add(this.TextBox209TempG);
            this.Controls.Add(this.TextBox209TempW);
            this.Controls.Add(this.TextBox209TempR);
            this.Controls.Add(this.TextBox209TempF);
            this.Controls.Add(this.TextBox209TempPrimaryN);
            this.Controls.Add(this.TextBox209TempB);
            this.Controls.Add(this.TextBox209TempTc);
            this.Controls.Add(this.TextBox209TempY);
            this.Controls.Add(this.TextBox209TempX);
            this.Controls.Add(this.Button209SetTempTc);
            this.Controls.Add(this.Button209SetTempXY);
            this.Controls.Add(this.Button209TcStepWarmer);
            this.Controls.Add(this.Button209YStepDown);
            this.Controls.Add(this.Button209SetTempRGBWAFControl);
            this.Controls.Add(this.Button209SetTempWAF);
            this.Controls.Add(this.Button209SetTempRGB);
            this.Controls.Add(this.Button209TempPrimaryN);
            this.Controls.Add(this.Button209TcStepCooler);
            this.Controls.Add(this.Button209YStepUp);
            this.Controls.Add(this.Button209CopyReportToTemp);
            this.Controls.Add(this.Button209Activate);
            this.Controls.Add(this.Button209XStepDown);
            this.Controls.Add(this.Button209XStepUp);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "cMediator209ColourControl";
            this.Size = new System.Drawing.Size(404, 340);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
