using System;
using System.Windows.Forms;

namespace ProbitBench.Mediator2.Controls
{
    internal partial class cMediator103QueryControl
    {
        private void InitializeComponentPart4()
        {
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonVersionNumber).ButtonText = "Version Number";
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonVersionNumber).Clickable = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonVersionNumber).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonVersionNumber).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonVersionNumber).FontSizeScale = 1f;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonVersionNumber).HoverAnimationRate = 30;
            ButtonVersionNumber.IsVirtualDisabled = false;
            ButtonVersionNumber.Location = new System.Drawing.Point(4, 424);
            ButtonVersionNumber.Margin = new System.Windows.Forms.Padding(2);
            ButtonVersionNumber.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonVersionNumber.Name = "ButtonVersionNumber";
            ButtonVersionNumber.ProgressAnimationRate = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonVersionNumber).ShowFocus = true;
            ButtonVersionNumber.ShowProgressAnimation = false;
            ButtonVersionNumber.ShowProgressAnimationVertical = false;
            ButtonVersionNumber.Size = new System.Drawing.Size(96, 24);
            ButtonVersionNumber.TabIndex = 66;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonVersionNumber).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonVersionNumber).TextMargin = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonVersionNumber).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonVersionNumber).TextYOffset = 0;
            ButtonVersionNumber.Click += new System.EventHandler(ButtonClick_Handler);
            ButtonVersionNumber.DoubleClick += new System.EventHandler(ButtonClick_Handler);
            // 
            // TextBoxInputDeviceError
            // 
            TextBoxInputDeviceError.Location = new System.Drawing.Point(304, 312);
            TextBoxInputDeviceError.Margin = new System.Windows.Forms.Padding(2);
            TextBoxInputDeviceError.Name = "TextBoxInputDeviceError";
            TextBoxInputDeviceError.ReadOnly = true;
            TextBoxInputDeviceError.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxInputDeviceError.Size = new System.Drawing.Size(96, 20);
            TextBoxInputDeviceError.TabIndex = 57;
            TextBoxInputDeviceError.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxInputDeviceError.UseAnimation = true;
            // 
            // TextBoxACError
            // 
            TextBoxACError.Location = new System.Drawing.Point(104, 312);
            TextBoxACError.Margin = new System.Windows.Forms.Padding(2);
            TextBoxACError.Name = "TextBoxACError";
            TextBoxACError.ReadOnly = true;
            TextBoxACError.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxACError.Size = new System.Drawing.Size(96, 20);
            TextBoxACError.TabIndex = 55;
            TextBoxACError.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxACError.UseAnimation = true;

            ((System.Windows.Forms.Control)ButtonGroup).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonGroup).ButtonText = "Groups";
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonGroup).Clickable = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonGroup).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonGroup).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonGroup).FontSizeScale = 1f;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonGroup).HoverAnimationRate = 30;
            ButtonGroup.IsVirtualDisabled = false;
            ButtonGroup.Location = new System.Drawing.Point(4, 88);
            ButtonGroup.Margin = new System.Windows.Forms.Padding(2);
            ButtonGroup.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonGroup.Name = "ButtonGroup";
            ButtonGroup.ProgressAnimationRate = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonGroup).ShowFocus = true;
            ButtonGroup.ShowProgressAnimation = false;
            ButtonGroup.ShowProgressAnimationVertical = false;
            ButtonGroup.Size = new System.Drawing.Size(76, 24);
            ButtonGroup.TabIndex = 7;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonGroup).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonGroup).TextMargin = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonGroup).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonGroup).TextYOffset = 0;
            ButtonGroup.Click += new System.EventHandler(ButtonClick_Handler);
            ButtonGroup.DoubleClick += new System.EventHandler(ButtonClick_Handler);
            // 
            // ButtonRandomAddress
            //
            ((System.Windows.Forms.Control)ButtonRandomAddress).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonRandomAddress).ButtonText = "Random Address";
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonRandomAddress).Clickable = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonRandomAddress).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonRandomAddress).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonRandomAddress).FontSizeScale = 1f;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonRandomAddress).HoverAnimationRate = 30;
            ButtonRandomAddress.IsVirtualDisabled = false;
            ButtonRandomAddress.Location = new System.Drawing.Point(4, 60);
            ButtonRandomAddress.Margin = new System.Windows.Forms.Padding(2);
            ButtonRandomAddress.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonRandomAddress.Name = "ButtonRandomAddress";
            ButtonRandomAddress.ProgressAnimationRate = 4;
            ButtonRandomAddress.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonRandomAddress).ShowFocus = true;
            ButtonRandomAddress.ShowProgressAnimation = false;
            ButtonRandomAddress.ShowProgressAnimationVertical = false;
            ButtonRandomAddress.Size = new System.Drawing.Size(196, 24);
            ButtonRandomAddress.TabIndex = 5;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonRandomAddress).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonRandomAddress).TextMargin = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonRandomAddress).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonRandomAddress).TextYOffset = 0;
            ButtonRandomAddress.Click += new System.EventHandler(ButtonClick_Handler);
            ButtonRandomAddress.DoubleClick += new System.EventHandler(ButtonClick_Handler);
            // 
            // ButtonMissingShortAddress
            //
            ((System.Windows.Forms.Control)ButtonMissingShortAddress).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonMissingShortAddress).ButtonText = "Missing Short Addr.";
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonMissingShortAddress).Clickable = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonMissingShortAddress).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonMissingShortAddress).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonMissingShortAddress).FontSizeScale = 0.85f;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonMissingShortAddress).HoverAnimationRate = 30;
            ButtonMissingShortAddress.IsVirtualDisabled = false;
            ButtonMissingShortAddress.Location = new System.Drawing.Point(4, 340);
            ButtonMissingShortAddress.Margin = new System.Windows.Forms.Padding(2);
            ButtonMissingShortAddress.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonMissingShortAddress.Name = "ButtonMissingShortAddress";
            ButtonMissingShortAddress.ProgressAnimationRate = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonMissingShortAddress).ShowFocus = true;
            ButtonMissingShortAddress.ShowProgressAnimation = false;
            ButtonMissingShortAddress.ShowProgressAnimationVertical = false;
            ButtonMissingShortAddress.Size = new System.Drawing.Size(96, 24);
            ButtonMissingShortAddress.TabIndex = 58;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonMissingShortAddress).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonMissingShortAddress).TextMargin = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonMissingShortAddress).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonMissingShortAddress).TextYOffset = 0;
            ButtonMissingShortAddress.Click += new System.EventHandler(ButtonClick_Handler);
            ButtonMissingShortAddress.DoubleClick += new System.EventHandler(ButtonClick_Handler);
            // 
            // ButtonPowerCycleNotification
            //
            ((System.Windows.Forms.Control)ButtonPowerCycleNotification).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonPowerCycleNotification).ButtonText = "PC Notification";
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonPowerCycleNotification).Clickable = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonPowerCycleNotification).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonPowerCycleNotification).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonPowerCycleNotification).FontSizeScale = 1f;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonPowerCycleNotification).HoverAnimationRate = 30;
            ButtonPowerCycleNotification.IsVirtualDisabled = false;
            ButtonPowerCycleNotification.Location = new System.Drawing.Point(4, 200);
            ButtonPowerCycleNotification.Margin = new System.Windows.Forms.Padding(2);
            ButtonPowerCycleNotification.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonPowerCycleNotification.Name = "ButtonPowerCycleNotification";
            ButtonPowerCycleNotification.ProgressAnimationRate = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonPowerCycleNotification).ShowFocus = true;
            ButtonPowerCycleNotification.ShowProgressAnimation = false;
            ButtonPowerCycleNotification.ShowProgressAnimationVertical = false;
            ButtonPowerCycleNotification.Size = new System.Drawing.Size(96, 24);
            ButtonPowerCycleNotification.TabIndex = 48;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonPowerCycleNotification).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonPowerCycleNotification).TextMargin = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonPowerCycleNotification).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonPowerCycleNotification).TextYOffset = 0;
            ButtonPowerCycleNotification.Click += new System.EventHandler(ButtonClick_Handler);
            ButtonPowerCycleNotification.DoubleClick += new System.EventHandler(ButtonClick_Handler);
            // 
            // ButtonCapabilities
            //
            ((System.Windows.Forms.Control)ButtonCapabilities).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonCapabilities).ButtonText = "Capabilities";
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonCapabilities).Clickable = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonCapabilities).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonCapabilities).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonCapabilities).FontSizeScale = 1f;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonCapabilities).HoverAnimationRate = 30;
            ButtonCapabilities.IsVirtualDisabled = false;
            ButtonCapabilities.Location = new System.Drawing.Point(204, 424);
            ButtonCapabilities.Margin = new System.Windows.Forms.Padding(2);
            ButtonCapabilities.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonCapabilities.Name = "ButtonCapabilities";
            ButtonCapabilities.ProgressAnimationRate = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonCapabilities).ShowFocus = true;
            ButtonCapabilities.ShowProgressAnimation = false;
            ButtonCapabilities.ShowProgressAnimationVertical = false;
            ButtonCapabilities.Size = new System.Drawing.Size(96, 24);
            ButtonCapabilities.TabIndex = 68;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonCapabilities).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonCapabilities).TextMargin = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonCapabilities).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonCapabilities).TextYOffset = 0;
            ButtonCapabilities.Click += new System.EventHandler(ButtonClick_Handler);
            ButtonCapabilities.DoubleClick += new System.EventHandler(ButtonClick_Handler);
            // 
            // TextBoxStatus
            //
            TextBoxStatus.Location = new System.Drawing.Point(104, 284);
            TextBoxStatus.Margin = new System.Windows.Forms.Padding(2);
            TextBoxStatus.Name = "TextBoxStatus";
            TextBoxStatus.ReadOnly = true;
            TextBoxStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxStatus.Size = new System.Drawing.Size(96, 20);
            TextBoxStatus.TabIndex = 53;
            TextBoxStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxStatus.UseAnimation = true;
            // 
            // ButtonDTR
            //
            ((System.Windows.Forms.Control)ButtonDTR).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonDTR).ButtonText = "DTR0/1/2";
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonDTR).Clickable = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonDTR).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonDTR).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonDTR).FontSizeScale = 1f;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonDTR).HoverAnimationRate = 30;
            ButtonDTR.IsVirtualDisabled = false;
            ButtonDTR.Location = new System.Drawing.Point(4, 32);
            ButtonDTR.Margin = new System.Windows.Forms.Padding(2);
            ButtonDTR.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonDTR.Name = "ButtonDTR";
            ButtonDTR.ProgressAnimationRate = 4;
            ButtonDTR.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonDTR).ShowFocus = true;
            ButtonDTR.ShowProgressAnimation = false;
            ButtonDTR.ShowProgressAnimationVertical = false;
            ButtonDTR.Size = new System.Drawing.Size(96, 24);
            ButtonDTR.TabIndex = 1;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonDTR).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonDTR).TextMargin = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonDTR).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonDTR).TextYOffset = 0;
            ButtonDTR.Click += new System.EventHandler(ButtonClick_Handler);
            ButtonDTR.DoubleClick += new System.EventHandler(ButtonClick_Handler);
            // 
            // ButtonResetState
            //
            ((System.Windows.Forms.Control)ButtonResetState).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonResetState).ButtonText = "Reset State";
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonResetState).Clickable = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonResetState).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonResetState).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonResetState).FontSizeScale = 1f;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonResetState).HoverAnimationRate = 30;
            ButtonResetState.IsVirtualDisabled = false;
            ButtonResetState.Location = new System.Drawing.Point(204, 340);
            ButtonResetState.Margin = new System.Windows.Forms.Padding(2);
            ButtonResetState.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonResetState.Name = "ButtonResetState";
            ButtonResetState.ProgressAnimationRate = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonResetState).ShowFocus = true;
            ButtonResetState.ShowProgressAnimation = false;
            ButtonResetState.ShowProgressAnimationVertical = false;
            ButtonResetState.Size = new System.Drawing.Size(96, 24);
            ButtonResetState.TabIndex = 60;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonResetState).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonResetState).TextMargin = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonResetState).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonResetState).TextYOffset = 0;
            ButtonResetState.Click += new System.EventHandler(ButtonClick_Handler);
            ButtonResetState.DoubleClick += new System.EventHandler(ButtonClick_Handler);
            // 
            // ButtonQuiescentMode
            //
            ((System.Windows.Forms.Control)ButtonQuiescentMode).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonQuiescentMode).ButtonText = "Quiescent Mode";
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonQuiescentMode).Clickable = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonQuiescentMode).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonQuiescentMode).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonQuiescentMode).FontSizeScale = 1f;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonQuiescentMode).HoverAnimationRate = 30;
            ButtonQuiescentMode.IsVirtualDisabled = false;
            ButtonQuiescentMode.Location = new System.Drawing.Point(204, 172);
            ButtonQuiescentMode.Margin = new System.Windows.Forms.Padding(2);
            ButtonQuiescentMode.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonQuiescentMode.Name = "ButtonQuiescentMode";
            ButtonQuiescentMode.ProgressAnimationRate = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonQuiescentMode).ShowFocus = true;
            ButtonQuiescentMode.ShowProgressAnimation = false;
            ButtonQuiescentMode.ShowProgressAnimationVertical = false;
            ButtonQuiescentMode.Size = new System.Drawing.Size(96, 24);
            ButtonQuiescentMode.TabIndex = 46;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonQuiescentMode).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonQuiescentMode).TextMargin = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonQuiescentMode).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonQuiescentMode).TextYOffset = 0;
            ButtonQuiescentMode.Click += new System.EventHandler(ButtonClick_Handler);
            ButtonQuiescentMode.DoubleClick += new System.EventHandler(ButtonClick_Handler);
            // 
            // ButtonInputDeviceError
            //
            ((System.Windows.Forms.Control)ButtonInputDeviceError).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonInputDeviceError).ButtonText = "Input Dev. Error";
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonInputDeviceError).Clickable = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonInputDeviceError).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonInputDeviceError).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonInputDeviceError).FontSizeScale = 1f;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonInputDeviceError).HoverAnimationRate = 30;
            ButtonInputDeviceError.IsVirtualDisabled = false;
            ButtonInputDeviceError.Location = new System.Drawing.Point(204, 312);
            ButtonInputDeviceError.Margin = new System.Windows.Forms.Padding(2);
            ButtonInputDeviceError.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonInputDeviceError.Name = "ButtonInputDeviceError";
            ButtonInputDeviceError.ProgressAnimationRate = 4;
            ButtonInputDeviceError.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonInputDeviceError).ShowFocus = true;
            ButtonInputDeviceError.ShowProgressAnimation = false;
            ButtonInputDeviceError.ShowProgressAnimationVertical = false;
            ButtonInputDeviceError.Size = new System.Drawing.Size(96, 24);
            ButtonInputDeviceError.TabIndex = 56;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonInputDeviceError).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonInputDeviceError).TextMargin = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonInputDeviceError).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonInputDeviceError).TextYOffset = 0;
            ButtonInputDeviceError.Click += new System.EventHandler(ButtonClick_Handler);
            ButtonInputDeviceError.DoubleClick += new System.EventHandler(ButtonClick_Handler);

            // 
            // ButtonACEnabled
            // 
            ((System.Windows.Forms.Control)ButtonACEnabled).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonACEnabled).ButtonText = "AC Enabled";
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonACEnabled).Clickable = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonACEnabled).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonACEnabled).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonACEnabled).FontSizeScale = 1f;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonACEnabled).HoverAnimationRate = 30;
            ButtonACEnabled.IsVirtualDisabled = false;
            ButtonACEnabled.Location = new System.Drawing.Point(4, 172);
            ButtonACEnabled.Margin = new System.Windows.Forms.Padding(2);
            ButtonACEnabled.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonACEnabled.Name = "ButtonACEnabled";
            ButtonACEnabled.ProgressAnimationRate = 4;
            ButtonACEnabled.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonACEnabled).ShowFocus = false;
            ButtonACEnabled.ShowProgressAnimation = false;
            ButtonACEnabled.ShowProgressAnimationVertical = false;
            ButtonACEnabled.Size = new System.Drawing.Size(96, 24);
            ButtonACEnabled.TabIndex = 44;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonACEnabled).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonACEnabled).TextMargin = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonACEnabled).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonACEnabled).TextYOffset = 0;
            ButtonACEnabled.Click += new System.EventHandler(ButtonClick_Handler);
            ButtonACEnabled.DoubleClick += new System.EventHandler(ButtonClick_Handler);
            // 
            // ButtonACError
            // 
            ((System.Windows.Forms.Control)ButtonACError).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonACError).ButtonText = "AC Error";
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonACError).Clickable = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonACError).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonACError).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonACError).FontSizeScale = 1f;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonACError).HoverAnimationRate = 30;
            ButtonACError.IsVirtualDisabled = false;
            ButtonACError.Location = new System.Drawing.Point(4, 312);
            ButtonACError.Margin = new System.Windows.Forms.Padding(2);
            ButtonACError.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonACError.Name = "ButtonACError";
            ButtonACError.ProgressAnimationRate = 4;
            ButtonACError.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonACError).ShowFocus = true;
            ButtonACError.ShowProgressAnimation = false;
            ButtonACError.ShowProgressAnimationVertical = false;
            ButtonACError.Size = new System.Drawing.Size(96, 24);
            ButtonACError.TabIndex = 54;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonACError).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonACError).TextMargin = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonACError).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonACError).TextYOffset = 0;
            ButtonACError.Click += new System.EventHandler(ButtonClick_Handler);
            ButtonACError.DoubleClick += new System.EventHandler(ButtonClick_Handler);
            // 
            // ButtonStatus
            //
            ((System.Windows.Forms.Control)ButtonStatus).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonStatus).ButtonText = "Status";
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonStatus).Clickable = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonStatus).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonStatus).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonStatus).FontSizeScale = 1f;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonStatus).HoverAnimationRate = 30;
            ButtonStatus.IsVirtualDisabled = false;
            ButtonStatus.Location = new System.Drawing.Point(4, 284);
            ButtonStatus.Margin = new System.Windows.Forms.Padding(2);
            ButtonStatus.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonStatus.Name = "ButtonStatus";
            ButtonStatus.ProgressAnimationRate = 4;
            ((System.Windows.Forms.Control)ButtonStatus).RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonStatus).ShowFocus = true;
            ButtonStatus.ShowProgressAnimation = false;
            ButtonStatus.ShowProgressAnimationVertical = false;
            ButtonStatus.Size = new System.Drawing.Size(96, 24);
            ButtonStatus.TabIndex = 52;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonStatus).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonStatus).TextMargin = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonStatus).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)ButtonStatus).TextYOffset = 0;
            ButtonStatus.Click += new System.EventHandler(ButtonClick_Handler);
            ButtonStatus.DoubleClick += new System.EventHandler(ButtonClick_Handler);
            // 
            // QueryAllBtn
            // 
            ((System.Windows.Forms.Control)QueryAllBtn).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)QueryAllBtn).ButtonText = "Query all";
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)QueryAllBtn).Clickable = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)QueryAllBtn).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)QueryAllBtn).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)QueryAllBtn).FontSizeScale = 1f;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)QueryAllBtn).HoverAnimationRate = 30;
            QueryAllBtn.IsVirtualDisabled = false;
            QueryAllBtn.Location = new System.Drawing.Point(4, 4);
            QueryAllBtn.Margin = new System.Windows.Forms.Padding(2);
            QueryAllBtn.MinimumSize = new System.Drawing.Size(0, 24);
            QueryAllBtn.Name = "QueryAllBtn";
            QueryAllBtn.ProgressAnimationRate = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)QueryAllBtn).ShowFocus = true;
            QueryAllBtn.ShowProgressAnimation = false;
            QueryAllBtn.ShowProgressAnimationVertical = false;
            QueryAllBtn.Size = new System.Drawing.Size(396, 24);
            QueryAllBtn.TabIndex = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)QueryAllBtn).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)QueryAllBtn).TextMargin = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)QueryAllBtn).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)QueryAllBtn).TextYOffset = 0;
            QueryAllBtn.Click += new System.EventHandler(ButtonClick_Handler);
            QueryAllBtn.DoubleClick += new System.EventHandler(ButtonClick_Handler);

            // 
            // cMediator103QueryControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(cb_Group_31);
            this.Controls.Add(cb_Group_15);
            this.Controls.Add(cb_Group_30);
            this.Controls.Add(cb_Group_14);
            this.Controls.Add(cb_Group_29);
            this.Controls.Add(cb_Group_13);
            this.Controls.Add(cb_Group_28);
            this.Controls.Add(cb_Group_12);
            this.Controls.Add(cb_Group_27);
            this.Controls.Add(cb_Group_11);
            this.Controls.Add(cb_Group_26);
            this.Controls.Add(cb_Group_10);
            this.Controls.Add(cb_Group_25);
            this.Controls.Add(cb_Group_9);
            this.Controls.Add(cb_Group_24);
            this.Controls.Add(cb_Group_8);
            this.Controls.Add(cb_Group_23);
            this.Controls.Add(cb_Group_7);
            this.Controls.Add(cb_Group_22);
            this.Controls.Add(cb_Group_6);
            this.Controls.Add(cb_Group_21);
            this.Controls.Add(cb_Group_5);
            this.Controls.Add(cb_Group_20);
            this.Controls.Add(cb_Group_4);
            this.Controls.Add(cb_Group_19);
            this.Controls.Add(cb_Group_3);
            this.Controls.Add(cb_Group_18);
            this.Controls.Add(cb_Group_2);
            this.Controls.Add(cb_Group_17);
            this.Controls.Add(cb_Group_1);
            this.Controls.Add(cb_Group_16);
            this.Controls.Add(cb_Group_0);
            this.Controls.Add(TextBoxManufacturerMode);
            this.Controls.Add(TextBoxEventPriority);
            this.Controls.Add(TextBoxOperatingMode);
            this.Controls.Add(TextBoxACAlwaysActive);
            this.Controls.Add(TextBoxNumberOfInstances);
            this.Controls.Add(TextBoxNextFeatureType);
            this.Controls.Add(TextBoxFeatureType);
            this.Controls.Add(TextBoxVersionNumber);
            this.Controls.Add(TextBoxRandomAddress);
            this.Controls.Add(TextBoxMissingShortAddress);
            this.Controls.Add(TextBoxPowerCycleNotification);
            this.Controls.Add(TextBoxCapabilities);
            this.Controls.Add(ButtonEventPriority);
            this.Controls.Add(ButtonManufacturerMode);
            this.Controls.Add(ButtonOperatingMode);
            this.Controls.Add(TextBoxDTR2);
            this.Controls.Add(TextBoxDTR1);
            this.Controls.Add(TextBoxDTR0);
            this.Controls.Add(ButtonACAlwaysActive);
            this.Controls.Add(TextBoxResetState);
            this.Controls.Add(TextBoxQuiescentMode);
            this.Controls.Add(ButtonNumberOfInstances);
            this.Controls.Add(ButtonNextFeatureType);
            this.Controls.Add(ButtonFeatureType);
            this.Controls.Add(TextBoxACEnabled);
            this.Controls.Add(ButtonVersionNumber);
            this.Controls.Add(TextBoxInputDeviceError);
            this.Controls.Add(TextBoxACError);
            this.Controls.Add(ButtonGroup);
            this.Controls.Add(ButtonRandomAddress);
            this.Controls.Add(ButtonMissingShortAddress);
            this.Controls.Add(ButtonPowerCycleNotification);
            this.Controls.Add(ButtonCapabilities);
            this.Controls.Add(TextBoxStatus);
            this.Controls.Add(ButtonDTR);
            this.Controls.Add(ButtonResetState);
            this.Controls.Add(ButtonQuiescentMode);
            this.Controls.Add(ButtonInputDeviceError);
            this.Controls.Add(ButtonACEnabled);
            this.Controls.Add(ButtonACError);
            this.Controls.Add(ButtonStatus);
            this.Controls.Add(QueryAllBtn);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "cMediator103QueryControl";
            this.Size = new System.Drawing.Size(404, 480);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
