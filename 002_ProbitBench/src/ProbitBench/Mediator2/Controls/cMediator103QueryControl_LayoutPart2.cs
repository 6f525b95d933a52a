
/*
 * Configures numbered group check buttons with shared colors and flags, plus per-button text,
 * position and tab order.
 */
namespace ProbitBench.Mediator2.Controls
{
	internal partial class cMediator103QueryControl : aMediatorControl
	{
		#region Form related interaction...

		/// <summary>
		/// Paired buttons share a column; columns step 20 pixels left, rows at y 88 and 102.
		/// </summary>
		private void InitializeComponentPart2()
		{
			this.cb_Group_25.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
			this.cb_Group_25.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
			this.cb_Group_25.BackColor = System.Drawing.Color.Transparent;
			this.cb_Group_25.ButtonText = "25";
			this.cb_Group_25.ChangeCheckStateOnClick = false;
			this.cb_Group_25.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.MediaStateDependent;
			this.cb_Group_25.Checked = false;
			this.cb_Group_25.CheckSizeOffset = 0;
			this.cb_Group_25.Clickable = true;
			this.cb_Group_25.EnableCheckability = true;
			this.cb_Group_25.EnableHoverAnimation = false;
			this.cb_Group_25.EnableMouseButtonActionByKey = true;
			this.cb_Group_25.FontSizeScale = 0.79F;
			this.cb_Group_25.HoverAnimationRate = 30;
			this.cb_Group_25.IsVirtualDisabled = false;
			this.cb_Group_25.Location = new System.Drawing.Point( 264, 102 );
			this.cb_Group_25.Margin = new System.Windows.Forms.Padding( 2 );
			this.cb_Group_25.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Stop;
			this.cb_Group_25.MediaSymbolYOffset = 0;
			this.cb_Group_25.MinimumSize = new System.Drawing.Size( 16, 10 );
			this.cb_Group_25.Name = "cb_Group_25";
			this.cb_Group_25.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
			this.cb_Group_25.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
			this.cb_Group_25.NotOKCheckedColorStart = System.Drawing.Color.Red;
			this.cb_Group_25.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
			this.cb_Group_25.OKCheckedColorStart = System.Drawing.Color.Green;
			this.cb_Group_25.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
			this.cb_Group_25.ProgressAnimationRate = 4;
			this.cb_Group_25.ShowFocus = true;
			this.cb_Group_25.ShowProgressAnimation = false;
			this.cb_Group_25.ShowProgressAnimationVertical = false;
			this.cb_Group_25.Size = new System.Drawing.Size( 16, 10 );
			this.cb_Group_25.TabIndex = 33;
			this.cb_Group_25.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cb_Group_25.TextMargin = 1;
			this.cb_Group_25.TextXOffset = 0;
			this.cb_Group_25.TextYOffset = 0;
			// 
			// cb_Group_9
			// 
			this.cb_Group_9.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
			this.cb_Group_9.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
			this.cb_Group_9.BackColor = System.Drawing.Color.Transparent;
			this.cb_Group_9.ButtonText = "9";
			this.cb_Group_9.ChangeCheckStateOnClick = false;
			this.cb_Group_9.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.MediaStateDependent;
			this.cb_Group_9.Checked = false;
			this.cb_Group_9.CheckSizeOffset = 0;
			this.cb_Group_9.Clickable = true;
			this.cb_Group_9.EnableCheckability = true;
			this.cb_Group_9.EnableHoverAnimation = false;
			this.cb_Group_9.EnableMouseButtonActionByKey = true;
			this.cb_Group_9.FontSizeScale = 0.79F;
			this.cb_Group_9.HoverAnimationRate = 30;
			this.cb_Group_9.IsVirtualDisabled = false;
			this.cb_Group_9.Location = new System.Drawing.Point( 264, 88 );
			this.cb_Group_9.Margin = new System.Windows.Forms.Padding( 2 );
			this.cb_Group_9.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Stop;
			this.cb_Group_9.MediaSymbolYOffset = 0;
			this.cb_Group_9.MinimumSize = new System.Drawing.Size( 16, 10 );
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
			this.cb_Group_9.Size = new System.Drawing.Size( 16, 10 );
			this.cb_Group_9.TabIndex = 17;
			this.cb_Group_9.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cb_Group_9.TextMargin = 2;
			this.cb_Group_9.TextXOffset = 0;
			this.cb_Group_9.TextYOffset = 0;
			// 
			// cb_Group_24
			// 
			this.cb_Group_24.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
			this.cb_Group_24.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
			this.cb_Group_24.BackColor = System.Drawing.Color.Transparent;
			this.cb_Group_24.ButtonText = "24";
			this.cb_Group_24.ChangeCheckStateOnClick = false;
			this.cb_Group_24.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.MediaStateDependent;
			this.cb_Group_24.Checked = false;
			this.cb_Group_24.CheckSizeOffset = 0;
			this.cb_Group_24.Clickable = true;
			this.cb_Group_24.EnableCheckability = true;
			this.cb_Group_24.EnableHoverAnimation = false;
			this.cb_Group_24.EnableMouseButtonActionByKey = true;
			this.cb_Group_24.FontSizeScale = 0.79F;
			this.cb_Group_24.HoverAnimationRate = 30;
			this.cb_Group_24.IsVirtualDisabled = false;
			this.cb_Group_24.Location = new System.Drawing.Point( 244, 102 );
			this.cb_Group_24.Margin = new System.Windows.Forms.Padding( 2 );
			this.cb_Group_24.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Stop;
			this.cb_Group_24.MediaSymbolYOffset = 0;
			this.cb_Group_24.MinimumSize = new System.Drawing.Size( 16, 10 );
			this.cb_Group_24.Name = "cb_Group_24";
			this.cb_Group_24.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
			this.cb_Group_24.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
			this.cb_Group_24.NotOKCheckedColorStart = System.Drawing.Color.Red;
			this.cb_Group_24.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
			this.cb_Group_24.OKCheckedColorStart = System.Drawing.Color.Green;
			this.cb_Group_24.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
			this.cb_Group_24.ProgressAnimationRate = 4;
			this.cb_Group_24.ShowFocus = true;
			this.cb_Group_24.ShowProgressAnimation = false;
			this.cb_Group_24.ShowProgressAnimationVertical = false;
			this.cb_Group_24.Size = new System.Drawing.Size( 16, 10 );
			this.cb_Group_24.TabIndex = 32;
			this.cb_Group_24.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cb_Group_24.TextMargin = 1;
			this.cb_Group_24.TextXOffset = 0;
			this.cb_Group_24.TextYOffset = 0;
			// 
			// cb_Group_8
			// 
			this.cb_Group_8.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
			this.cb_Group_8.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
			this.cb_Group_8.BackColor = System.Drawing.Color.Transparent;
			this.cb_Group_8.ButtonText = "8";
			this.cb_Group_8.ChangeCheckStateOnClick = false;
			this.cb_Group_8.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.MediaStateDependent;
			this.cb_Group_8.Checked = false;
			this.cb_Group_8.CheckSizeOffset = 0;
			this.cb_Group_8.Clickable = true;
			this.cb_Group_8.EnableCheckability = true;
			this.cb_Group_8.EnableHoverAnimation = false;
			this.cb_Group_8.EnableMouseButtonActionByKey = true;
			this.cb_Group_8.FontSizeScale = 0.79F;
			this.cb_Group_8.HoverAnimationRate = 30;
			this.cb_Group_8.IsVirtualDisabled = false;
			this.cb_Group_8.Location = new System.Drawing.Point( 244, 88 );
			this.cb_Group_8.Margin = new System.Windows.Forms.Padding( 2 );
			this.cb_Group_8.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Stop;
			this.cb_Group_8.MediaSymbolYOffset = 0;
			this.cb_Group_8.MinimumSize = new System.Drawing.Size( 16, 10 );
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
			this.cb_Group_8.Size = new System.Drawing.Size( 16, 10 );
			this.cb_Group_8.TabIndex = 16;
			this.cb_Group_8.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cb_Group_8.TextMargin = 2;
			this.cb_Group_8.TextXOffset = 0;
			this.cb_Group_8.TextYOffset = 0;
			// 
			// cb_Group_23
			// 
			this.cb_Group_23.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
			this.cb_Group_23.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
			this.cb_Group_23.BackColor = System.Drawing.Color.Transparent;
			this.cb_Group_23.ButtonText = "23";
			this.cb_Group_23.ChangeCheckStateOnClick = false;
			this.cb_Group_23.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.MediaStateDependent;
			this.cb_Group_23.Checked = false;
			this.cb_Group_23.CheckSizeOffset = 0;
			this.cb_Group_23.Clickable = true;
			this.cb_Group_23.EnableCheckability = true;
			this.cb_Group_23.EnableHoverAnimation = false;
			this.cb_Group_23.EnableMouseButtonActionByKey = true;
			this.cb_Group_23.FontSizeScale = 0.79F;
			this.cb_Group_23.HoverAnimationRate = 30;
			this.cb_Group_23.IsVirtualDisabled = false;
			this.cb_Group_23.Location = new System.Drawing.Point( 224, 102 );
			this.cb_Group_23.Margin = new System.Windows.Forms.Padding( 2 );
			this.cb_Group_23.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Stop;
			this.cb_Group_23.MediaSymbolYOffset = 0;
			this.cb_Group_23.MinimumSize = new System.Drawing.Size( 16, 10 );
			this.cb_Group_23.Name = "cb_Group_23";
			this.cb_Group_23.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
			this.cb_Group_23.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
			this.cb_Group_23.NotOKCheckedColorStart = System.Drawing.Color.Red;
			this.cb_Group_23.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
			this.cb_Group_23.OKCheckedColorStart = System.Drawing.Color.Green;
			this.cb_Group_23.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
			this.cb_Group_23.ProgressAnimationRate = 4;
			this.cb_Group_23.ShowFocus = true;
			this.cb_Group_23.ShowProgressAnimation = false;
			this.cb_Group_23.ShowProgressAnimationVertical = false;
			this.cb_Group_23.Size = new System.Drawing.Size( 16, 10 );
			this.cb_Group_23.TabIndex = 31;
			this.cb_Group_23.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cb_Group_23.TextMargin = 1;
			this.cb_Group_23.TextXOffset = 0;
			this.cb_Group_23.TextYOffset = 0;
			// 
			// cb_Group_7
			// 
			this.cb_Group_7.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
			this.cb_Group_7.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
			this.cb_Group_7.BackColor = System.Drawing.Color.Transparent;
			this.cb_Group_7.ButtonText = "7";
			this.cb_Group_7.ChangeCheckStateOnClick = false;
			this.cb_Group_7.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.MediaStateDependent;
			this.cb_Group_7.Checked = false;
			this.cb_Group_7.CheckSizeOffset = 0;
			this.cb_Group_7.Clickable = true;
			this.cb_Group_7.EnableCheckability = true;
			this.cb_Group_7.EnableHoverAnimation = false;
			this.cb_Group_7.EnableMouseButtonActionByKey = true;
			this.cb_Group_7.FontSizeScale = 0.79F;
			this.cb_Group_7.HoverAnimationRate = 30;
			this.cb_Group_7.IsVirtualDisabled = false;
			this.cb_Group_7.Location = new System.Drawing.Point( 224, 88 );
			this.cb_Group_7.Margin = new System.Windows.Forms.Padding( 2 );
			this.cb_Group_7.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Stop;
			this.cb_Group_7.MediaSymbolYOffset = 0;
			this.cb_Group_7.MinimumSize = new System.Drawing.Size( 16, 10 );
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
			this.cb_Group_7.Size = new System.Drawing.Size( 16, 10 );
			this.cb_Group_7.TabIndex = 15;
			this.cb_Group_7.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cb_Group_7.TextMargin = 2;
			this.cb_Group_7.TextXOffset = 0;
			this.cb_Group_7.TextYOffset = 0;
			// 
			// cb_Group_22
			// 
			this.cb_Group_22.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
			this.cb_Group_22.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
			this.cb_Group_22.BackColor = System.Drawing.Color.Transparent;
			this.cb_Group_22.ButtonText = "22";
			this.cb_Group_22.ChangeCheckStateOnClick = false;
			this.cb_Group_22.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.MediaStateDependent;
			this.cb_Group_22.Checked = false;
			this.cb_Group_22.CheckSizeOffset = 0;
			this.cb_Group_22.Clickable = true;
			this.cb_Group_22.EnableCheckability = true;
			this.cb_Group_22.EnableHoverAnimation = false;
			this.cb_Group_22.EnableMouseButtonActionByKey = true;
			this.cb_Group_22.FontSizeScale = 0.79F;
			this.cb_Group_22.HoverAnimationRate = 30;
			this.cb_Group_22.IsVirtualDisabled = false;
			this.cb_Group_22.Location = new System.Drawing.Point( 204, 102 );
			this.cb_Group_22.Margin = new System.Windows.Forms.Padding( 2 );
			this.cb_Group_22.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Stop;
			this.cb_Group_22.MediaSymbolYOffset = 0;
			this.cb_Group_22.MinimumSize = new System.Drawing.Size( 16, 10 );
			this.cb_Group_22.Name = "cb_Group_22";
			this.cb_Group_22.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
			this.cb_Group_22.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
			this.cb_Group_22.NotOKCheckedColorStart = System.Drawing.Color.Red;
			this.cb_Group_22.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
			this.cb_Group_22.OKCheckedColorStart = System.Drawing.Color.Green;
			this.cb_Group_22.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
			this.cb_Group_22.ProgressAnimationRate = 4;
			this.cb_Group_22.ShowFocus = true;
			this.cb_Group_22.ShowProgressAnimation = false;
			this.cb_Group_22.ShowProgressAnimationVertical = false;
			this.cb_Group_22.Size = new System.Drawing.Size( 16, 10 );
			this.cb_Group_22.TabIndex = 30;
			this.cb_Group_22.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cb_Group_22.TextMargin = 1;
			this.cb_Group_22.TextXOffset = 0;
			this.cb_Group_22.TextYOffset = 0;
			// 
			// cb_Group_6
			// 
			this.cb_Group_6.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
			this.cb_Group_6.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
			this.cb_Group_6.BackColor = System.Drawing.Color.Transparent;
			this.cb_Group_6.ButtonText = "6";
			this.cb_Group_6.ChangeCheckStateOnClick = false;
			this.cb_Group_6.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.MediaStateDependent;
			this.cb_Group_6.Checked = false;
			this.cb_Group_6.CheckSizeOffset = 0;
			this.cb_Group_6.Clickable = true;
			this.cb_Group_6.EnableCheckability = true;
			this.cb_Group_6.EnableHoverAnimation = false;
			this.cb_Group_6.EnableMouseButtonActionByKey = true;
			this.cb_Group_6.FontSizeScale = 0.79F;
			this.cb_Group_6.HoverAnimationRate = 30;
			this.cb_Group_6.IsVirtualDisabled = false;
			this.cb_Group_6.Location = new System.Drawing.Point( 204, 88 );
			this.cb_Group_6.Margin = new System.Windows.Forms.Padding( 2 );
			this.cb_Group_6.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Stop;
			this.cb_Group_6.MediaSymbolYOffset = 0;
			this.cb_Group_6.MinimumSize = new System.Drawing.Size( 16, 10 );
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
			this.cb_Group_6.Size = new System.Drawing.Size( 16, 10 );
			this.cb_Group_6.TabIndex = 14;
			this.cb_Group_6.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cb_Group_6.TextMargin = 2;
			this.cb_Group_6.TextXOffset = 0;
			this.cb_Group_6.TextYOffset = 0;
			// 
			// cb_Group_21
			// 
			this.cb_Group_21.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
			this.cb_Group_21.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
			this.cb_Group_21.BackColor = System.Drawing.Color.Transparent;
			this.cb_Group_21.ButtonText = "21";
			this.cb_Group_21.ChangeCheckStateOnClick = false;
			this.cb_Group_21.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.MediaStateDependent;
			this.cb_Group_21.Checked = false;
			this.cb_Group_21.CheckSizeOffset = 0;
			this.cb_Group_21.Clickable = true;
			this.cb_Group_21.EnableCheckability = true;
			this.cb_Group_21.EnableHoverAnimation = false;
			this.cb_Group_21.EnableMouseButtonActionByKey = true;
			this.cb_Group_21.FontSizeScale = 0.79F;
			this.cb_Group_21.HoverAnimationRate = 30;
			this.cb_Group_21.IsVirtualDisabled = false;
			this.cb_Group_21.Location = new System.Drawing.Point( 184, 102 );
			this.cb_Group_21.Margin = new System.Windows.Forms.Padding( 2 );
			this.cb_Group_21.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Stop;
			this.cb_Group_21.MediaSymbolYOffset = 0;
			this.cb_Group_21.MinimumSize = new System.Drawing.Size( 16, 10 );
			this.cb_Group_21.Name = "cb_Group_21";
			this.cb_Group_21.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
			this.cb_Group_21.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
			this.cb_Group_21.NotOKCheckedColorStart = System.Drawing.Color.Red;
			this.cb_Group_21.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
			this.cb_Group_21.OKCheckedColorStart = System.Drawing.Color.Green;
			this.cb_Group_21.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
			this.cb_Group_21.ProgressAnimationRate = 4;
			this.cb_Group_21.ShowFocus = true;
			this.cb_Group_21.ShowProgressAnimation = false;
			this.cb_Group_21.ShowProgressAnimationVertical = false;
			this.cb_Group_21.Size = new System.Drawing.Size( 16, 10 );
			this.cb_Group_21.TabIndex = 29;
			this.cb_Group_21.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cb_Group_21.TextMargin = 1;
			this.cb_Group_21.TextXOffset = 0;
			this.cb_Group_21.TextYOffset = 0;
			// 
			// cb_Group_5
			// 
			this.cb_Group_5.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
			this.cb_Group_5.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
			this.cb_Group_5.BackColor = System.Drawing.Color.Transparent;
			this.cb_Group_5.ButtonText = "5";
			this.cb_Group_5.ChangeCheckStateOnClick = false;
			this.cb_Group_5.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.MediaStateDependent;
			this.cb_Group_5.Checked = false;
			this.cb_Group_5.CheckSizeOffset = 0;
			this.cb_Group_5.Clickable = true;
			this.cb_Group_5.EnableCheckability = true;
			this.cb_Group_5.EnableHoverAnimation = false;
			this.cb_Group_5.EnableMouseButtonActionByKey = true;
			this.cb_Group_5.FontSizeScale = 0.79F;
			this.cb_Group_5.HoverAnimationRate = 30;
			this.cb_Group_5.IsVirtualDisabled = false;
			this.cb_Group_5.Location = new System.Drawing.Point( 184, 88 );
			this.cb_Group_5.Margin = new System.Windows.Forms.Padding( 2 );
			this.cb_Group_5.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Stop;
			this.cb_Group_5.MediaSymbolYOffset = 0;
			this.cb_Group_5.MinimumSize = new System.Drawing.Size( 16, 10 );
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
			this.cb_Group_5.Size = new System.Drawing.Size( 16, 10 );
			this.cb_Group_5.TabIndex = 13;
			this.cb_Group_5.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cb_Group_5.TextMargin = 2;
			this.cb_Group_5.TextXOffset = 0;
			this.cb_Group_5.TextYOffset = 0;
			// 
			// cb_Group_20
			// 
			this.cb_Group_20.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
			this.cb_Group_20.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
			this.cb_Group_20.BackColor = System.Drawing.Color.Transparent;
			this.cb_Group_20.ButtonText = "20";
			this.cb_Group_20.ChangeCheckStateOnClick = false;
			this.cb_Group_20.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.MediaStateDependent;
			this.cb_Group_20.Checked = false;
			this.cb_Group_20.CheckSizeOffset = 0;
			this.cb_Group_20.Clickable = true;
			this.cb_Group_20.EnableCheckability = true;
			this.cb_Group_20.EnableHoverAnimation = false;
			this.cb_Group_20.EnableMouseButtonActionByKey = true;
			this.cb_Group_20.FontSizeScale = 0.79F;
			this.cb_Group_20.HoverAnimationRate = 30;
			this.cb_Group_20.IsVirtualDisabled = false;
			this.cb_Group_20.Location = new System.Drawing.Point( 164, 102 );
			this.cb_Group_20.Margin = new System.Windows.Forms.Padding( 2 );
			this.cb_Group_20.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Stop;
			this.cb_Group_20.MediaSymbolYOffset = 0;
			this.cb_Group_20.MinimumSize = new System.Drawing.Size( 16, 10 );
			this.cb_Group_20.Name = "cb_Group_20";
			this.cb_Group_20.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
			this.cb_Group_20.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
			this.cb_Group_20.NotOKCheckedColorStart = System.Drawing.Color.Red;
			this.cb_Group_20.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
			this.cb_Group_20.OKCheckedColorStart = System.Drawing.Color.Green;
			this.cb_Group_20.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
			this.cb_Group_20.ProgressAnimationRate = 4;
			this.cb_Group_20.ShowFocus = true;
			this.cb_Group_20.ShowProgressAnimation = false;
			this.cb_Group_20.ShowProgressAnimationVertical = false;
			this.cb_Group_20.Size = new System.Drawing.Size( 16, 10 );
			this.cb_Group_20.TabIndex = 28;
			this.cb_Group_20.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cb_Group_20.TextMargin = 1;
			this.cb_Group_20.TextXOffset = 0;
			this.cb_Group_20.TextYOffset = 0;
			// 
			// cb_Group_4
			// 
			this.cb_Group_4.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
			this.cb_Group_4.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
			this.cb_Group_4.BackColor = System.Drawing.Color.Transparent;
			this.cb_Group_4.ButtonText = "4";
			this.cb_Group_4.ChangeCheckStateOnClick = false;
			this.cb_Group_4.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.MediaStateDependent;
			this.cb_Group_4.Checked = false;
			this.cb_Group_4.CheckSizeOffset = 0;
			this.cb_Group_4.Clickable = true;
			this.cb_Group_4.EnableCheckability = true;
			this.cb_Group_4.EnableHoverAnimation = false;
			this.cb_Group_4.EnableMouseButtonActionByKey = true;
			this.cb_Group_4.FontSizeScale = 0.79F;
			this.cb_Group_4.HoverAnimationRate = 30;
			this.cb_Group_4.IsVirtualDisabled = false;
			this.cb_Group_4.Location = new System.Drawing.Point( 164, 88 );
			this.cb_Group_4.Margin = new System.Windows.Forms.Padding( 2 );
			this.cb_Group_4.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Stop;
			this.cb_Group_4.MediaSymbolYOffset = 0;
			this.cb_Group_4.MinimumSize = new System.Drawing.Size( 16, 10 );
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
			this.cb_Group_4.Size = new System.Drawing.Size( 16, 10 );
			this.cb_Group_4.TabIndex = 12;
			this.cb_Group_4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cb_Group_4.TextMargin = 2;
			this.cb_Group_4.TextXOffset = 0;
			this.cb_Group_4.TextYOffset = 0;
			// 
			// cb_Group_19
			// 
			this.cb_Group_19.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
			this.cb_Group_19.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
			this.cb_Group_19.BackColor = System.Drawing.Color.Transparent;
			this.cb_Group_19.ButtonText = "19";
			this.cb_Group_19.ChangeCheckStateOnClick = false;
			this.cb_Group_19.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.MediaStateDependent;
			this.cb_Group_19.Checked = false;
			this.cb_Group_19.CheckSizeOffset = 0;
			this.cb_Group_19.Clickable = true;
			this.cb_Group_19.EnableCheckability = true;
			this.cb_Group_19.EnableHoverAnimation = false;
			this.cb_Group_19.EnableMouseButtonActionByKey = true;
			this.cb_Group_19.FontSizeScale = 0.79F;
			this.cb_Group_19.HoverAnimationRate = 30;
			this.cb_Group_19.IsVirtualDisabled = false;
			this.cb_Group_19.Location = new System.Drawing.Point( 144, 102 );
			this.cb_Group_19.Margin = new System.Windows.Forms.Padding( 2 );
			this.cb_Group_19.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Stop;
			this.cb_Group_19.MediaSymbolYOffset = 0;
			this.cb_Group_19.MinimumSize = new System.Drawing.Size( 16, 10 );
			this.cb_Group_19.Name = "cb_Group_19";
			this.cb_Group_19.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
			this.cb_Group_19.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
			this.cb_Group_19.NotOKCheckedColorStart = System.Drawing.Color.Red;
			this.cb_Group_19.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
			this.cb_Group_19.OKCheckedColorStart = System.Drawing.Color.Green;
			this.cb_Group_19.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
			this.cb_Group_19.ProgressAnimationRate = 4;
			this.cb_Group_19.ShowFocus = true;
			this.cb_Group_19.ShowProgressAnimation = false;
			this.cb_Group_19.ShowProgressAnimationVertical = false;
			this.cb_Group_19.Size = new System.Drawing.Size( 16, 10 );
			this.cb_Group_19.TabIndex = 27;
			this.cb_Group_19.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.cb_Group_19.TextMargin = 1;
			this.cb_Group_19.TextXOffset = 0;
			this.cb_Group_19.TextYOffset = 0;
			// 
			// cb_Group_3
			// 
			this.cb_Group_3.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
			this.cb_Group_3.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
			this.cb_Group_3.BackColor = System.Drawing.Color.Transparent;
			this.cb_Group_3.ButtonText = "3";
			this.cb_Group_3.ChangeCheckStateOnClick = false;
			this.cb_Group_3.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.MediaStateDependent;
			this.cb_Group_3.Checked = false;
			this.cb_Group_3.CheckSizeOffset = 0;
			this.cb_Group_3.Clickable = true;
			this.cb_Group_3.EnableCheckability = true;
			this.cb_Group_3.EnableHoverAnimation = false;
			this.cb_Group_3.EnableMouseButtonActionByKey = true;
			this.cb_Group_3.FontSizeScale = 0.79F;
			this.cb_Group_3.HoverAnimationRate = 30;
			this.cb_Group_3.IsVirtualDisabled = false;
			this.cb_Group_3.Location = new System.Drawing.Point( 144, 88 );
			this.cb_Group_3.Margin = new System.Windows.Forms.Padding( 2 );
		}

		#endregion Form related interaction...
	}
}
