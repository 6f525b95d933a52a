namespace ProbitBench.Mediator2.Controls
{
    internal partial class cMediator103QueryControl
    {
        private void InitializeComponentPart3()
        {
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_3)).MediaState = ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState)(0));
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_3)).MediaSymbolYOffset = 0;
            ((System.Windows.Forms.Control)(this.cb_Group_3)).MinimumSize = new System.Drawing.Size(16, 10);
            ((System.Windows.Forms.Control)(this.cb_Group_3)).Name = "cb_Group_3";
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_3)).NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_3)).NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_3)).NotOKCheckedColorStart = System.Drawing.Color.Red;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_3)).NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_3)).OKCheckedColorStart = System.Drawing.Color.Green;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_3)).OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_3)).ProgressAnimationRate = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_3)).ShowFocus = true;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_3)).ShowProgressAnimation = false;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_3)).ShowProgressAnimationVertical = false;
            ((System.Windows.Forms.Control)(this.cb_Group_3)).Size = new System.Drawing.Size(16, 10);
            ((System.Windows.Forms.Control)(this.cb_Group_3)).TabIndex = 11;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_3)).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_3)).TextMargin = 2;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_3)).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_3)).TextYOffset = 0;

            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_18)).ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_18)).ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            ((System.Windows.Forms.Control)(this.cb_Group_18)).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_18)).ButtonText = "18";
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_18)).ChangeCheckStateOnClick = false;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_18)).CheckColorMode = ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode)(1));
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_18)).Checked = false;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_18)).CheckSizeOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_18)).Clickable = true;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_18)).EnableCheckability = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_18)).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_18)).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_18)).FontSizeScale = 0.79F;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_18)).HoverAnimationRate = 30;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_18)).IsVirtualDisabled = false;
            ((System.Windows.Forms.Control)(this.cb_Group_18)).Location = new System.Drawing.Point(124, 102);
            ((System.Windows.Forms.Control)(this.cb_Group_18)).Margin = new System.Windows.Forms.Padding(2);
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_18)).MediaState = ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState)(0));
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_18)).MediaSymbolYOffset = 0;
            ((System.Windows.Forms.Control)(this.cb_Group_18)).MinimumSize = new System.Drawing.Size(16, 10);
            ((System.Windows.Forms.Control)(this.cb_Group_18)).Name = "cb_Group_18";
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_18)).NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_18)).NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_18)).NotOKCheckedColorStart = System.Drawing.Color.Red;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_18)).NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_18)).OKCheckedColorStart = System.Drawing.Color.Green;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_18)).OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_18)).ProgressAnimationRate = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_18)).ShowFocus = true;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_18)).ShowProgressAnimation = false;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_18)).ShowProgressAnimationVertical = false;
            ((System.Windows.Forms.Control)(this.cb_Group_18)).Size = new System.Drawing.Size(16, 10);
            ((System.Windows.Forms.Control)(this.cb_Group_18)).TabIndex = 26;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_18)).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_18)).TextMargin = 1;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_18)).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_18)).TextYOffset = 0;

            //
            // cb_Group_2
            //
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_2)).ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_2)).ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            ((System.Windows.Forms.Control)(this.cb_Group_2)).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_2)).ButtonText = "2";
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_2)).ChangeCheckStateOnClick = false;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_2)).CheckColorMode = ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode)(1));
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_2)).Checked = false;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_2)).CheckSizeOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_2)).Clickable = true;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_2)).EnableCheckability = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_2)).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_2)).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_2)).FontSizeScale = 0.79F;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_2)).HoverAnimationRate = 30;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_2)).IsVirtualDisabled = false;
            ((System.Windows.Forms.Control)(this.cb_Group_2)).Location = new System.Drawing.Point(124, 88);
            ((System.Windows.Forms.Control)(this.cb_Group_2)).Margin = new System.Windows.Forms.Padding(2);
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_2)).MediaState = ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState)(0));
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_2)).MediaSymbolYOffset = 0;
            ((System.Windows.Forms.Control)(this.cb_Group_2)).MinimumSize = new System.Drawing.Size(16, 10);
            ((System.Windows.Forms.Control)(this.cb_Group_2)).Name = "cb_Group_2";
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_2)).NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_2)).NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_2)).NotOKCheckedColorStart = System.Drawing.Color.Red;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_2)).NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_2)).OKCheckedColorStart = System.Drawing.Color.Green;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_2)).OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_2)).ProgressAnimationRate = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_2)).ShowFocus = true;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_2)).ShowProgressAnimation = false;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_2)).ShowProgressAnimationVertical = false;
            ((System.Windows.Forms.Control)(this.cb_Group_2)).Size = new System.Drawing.Size(16, 10);
            ((System.Windows.Forms.Control)(this.cb_Group_2)).TabIndex = 10;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_2)).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_2)).TextMargin = 2;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_2)).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_2)).TextYOffset = 0;


            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_17)).ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_17)).ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            ((System.Windows.Forms.Control)(this.cb_Group_17)).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_17)).ButtonText = "17";
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_17)).ChangeCheckStateOnClick = false;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_17)).CheckColorMode = ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode)(1));
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_17)).Checked = false;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_17)).CheckSizeOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_17)).Clickable = true;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_17)).EnableCheckability = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_17)).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_17)).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_17)).FontSizeScale = 0.79F;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_17)).HoverAnimationRate = 30;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_17)).IsVirtualDisabled = false;
            ((System.Windows.Forms.Control)(this.cb_Group_17)).Location = new System.Drawing.Point(104, 102);
            ((System.Windows.Forms.Control)(this.cb_Group_17)).Margin = new System.Windows.Forms.Padding(2);
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_17)).MediaState = ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState)(0));
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_17)).MediaSymbolYOffset = 0;
            ((System.Windows.Forms.Control)(this.cb_Group_17)).MinimumSize = new System.Drawing.Size(16, 10);
            ((System.Windows.Forms.Control)(this.cb_Group_17)).Name = "cb_Group_17";
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_17)).NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_17)).NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_17)).NotOKCheckedColorStart = System.Drawing.Color.Red;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_17)).NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_17)).OKCheckedColorStart = System.Drawing.Color.Green;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_17)).OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_17)).ProgressAnimationRate = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_17)).ShowFocus = true;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_17)).ShowProgressAnimation = false;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_17)).ShowProgressAnimationVertical = false;
            ((System.Windows.Forms.Control)(this.cb_Group_17)).Size = new System.Drawing.Size(16, 10);
            ((System.Windows.Forms.Control)(this.cb_Group_17)).TabIndex = 25;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_17)).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_17)).TextMargin = 1;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_17)).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_17)).TextYOffset = 0;

            //
            // cb_Group_1
            //
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_1)).ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_1)).ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            ((System.Windows.Forms.Control)(this.cb_Group_1)).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_1)).ButtonText = "1";
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_1)).ChangeCheckStateOnClick = false;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_1)).CheckColorMode = ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode)(1));
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_1)).Checked = false;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_1)).CheckSizeOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_1)).Clickable = true;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_1)).EnableCheckability = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_1)).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_1)).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_1)).FontSizeScale = 0.79F;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_1)).HoverAnimationRate = 30;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_1)).IsVirtualDisabled = false;
            ((System.Windows.Forms.Control)(this.cb_Group_1)).Location = new System.Drawing.Point(104, 88);
            ((System.Windows.Forms.Control)(this.cb_Group_1)).Margin = new System.Windows.Forms.Padding(2);
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_1)).MediaState = ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState)(0));
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_1)).MediaSymbolYOffset = 0;
            ((System.Windows.Forms.Control)(this.cb_Group_1)).MinimumSize = new System.Drawing.Size(16, 10);
            ((System.Windows.Forms.Control)(this.cb_Group_1)).Name = "cb_Group_1";
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_1)).NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_1)).NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_1)).NotOKCheckedColorStart = System.Drawing.Color.Red;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_1)).NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_1)).OKCheckedColorStart = System.Drawing.Color.Green;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_1)).OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_1)).ProgressAnimationRate = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_1)).ShowFocus = true;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_1)).ShowProgressAnimation = false;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_1)).ShowProgressAnimationVertical = false;
            ((System.Windows.Forms.Control)(this.cb_Group_1)).Size = new System.Drawing.Size(16, 10);
            ((System.Windows.Forms.Control)(this.cb_Group_1)).TabIndex = 9;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_1)).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_1)).TextMargin = 2;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_1)).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_1)).TextYOffset = 0;

            //
            // cb_Group_16
            //
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_16)).ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_16)).ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            ((System.Windows.Forms.Control)(this.cb_Group_16)).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_16)).ButtonText = "16";
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_16)).ChangeCheckStateOnClick = false;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_16)).CheckColorMode = ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode)(1));
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_16)).Checked = false;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_16)).CheckSizeOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_16)).Clickable = true;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_16)).EnableCheckability = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_16)).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_16)).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_16)).FontSizeScale = 0.79F;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_16)).HoverAnimationRate = 30;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_16)).IsVirtualDisabled = false;
            ((System.Windows.Forms.Control)(this.cb_Group_16)).Location = new System.Drawing.Point(84, 102);
            ((System.Windows.Forms.Control)(this.cb_Group_16)).Margin = new System.Windows.Forms.Padding(2);
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_16)).MediaState = ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState)(0));
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_16)).MediaSymbolYOffset = 0;
            ((System.Windows.Forms.Control)(this.cb_Group_16)).MinimumSize = new System.Drawing.Size(16, 10);
            ((System.Windows.Forms.Control)(this.cb_Group_16)).Name = "cb_Group_16";
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_16)).NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_16)).NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_16)).NotOKCheckedColorStart = System.Drawing.Color.Red;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_16)).NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_16)).OKCheckedColorStart = System.Drawing.Color.Green;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_16)).OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_16)).ProgressAnimationRate = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_16)).ShowFocus = true;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_16)).ShowProgressAnimation = false;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_16)).ShowProgressAnimationVertical = false;
            ((System.Windows.Forms.Control)(this.cb_Group_16)).Size = new System.Drawing.Size(16, 10);
            ((System.Windows.Forms.Control)(this.cb_Group_16)).TabIndex = 24;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_16)).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_16)).TextMargin = 1;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_16)).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_16)).TextYOffset = 0;


            //
            // cb_Group_0
            //
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_0)).ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_0)).ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            ((System.Windows.Forms.Control)(this.cb_Group_0)).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_0)).ButtonText = "0";
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_0)).ChangeCheckStateOnClick = false;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_0)).CheckColorMode = ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode)(1));
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_0)).Checked = false;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_0)).CheckSizeOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_0)).Clickable = true;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_0)).EnableCheckability = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_0)).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_0)).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_0)).FontSizeScale = 0.79F;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_0)).HoverAnimationRate = 30;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_0)).IsVirtualDisabled = false;
            ((System.Windows.Forms.Control)(this.cb_Group_0)).Location = new System.Drawing.Point(84, 88);
            ((System.Windows.Forms.Control)(this.cb_Group_0)).Margin = new System.Windows.Forms.Padding(2);
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_0)).MediaState = ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState)(0));
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_0)).MediaSymbolYOffset = 0;
            ((System.Windows.Forms.Control)(this.cb_Group_0)).MinimumSize = new System.Drawing.Size(16, 10);
            ((System.Windows.Forms.Control)(this.cb_Group_0)).Name = "cb_Group_0";
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_0)).NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_0)).NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_0)).NotOKCheckedColorStart = System.Drawing.Color.Red;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_0)).NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_0)).OKCheckedColorStart = System.Drawing.Color.Green;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)(this.cb_Group_0)).OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_0)).ProgressAnimationRate = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_0)).ShowFocus = true;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_0)).ShowProgressAnimation = false;
            ((SkinDesign.PelvoLia.Button.cButton)(this.cb_Group_0)).ShowProgressAnimationVertical = false;
            ((System.Windows.Forms.Control)(this.cb_Group_0)).Size = new System.Drawing.Size(16, 10);
            ((System.Windows.Forms.Control)(this.cb_Group_0)).TabIndex = 8;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_0)).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_0)).TextMargin = 2;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_0)).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.cb_Group_0)).TextYOffset = 0;

            //
            // TextBoxManufacturerMode
            //
            this.TextBoxManufacturerMode.Location = new System.Drawing.Point(304, 116);
            this.TextBoxManufacturerMode.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxManufacturerMode.Name = "TextBoxManufacturerMode";
            this.TextBoxManufacturerMode.ReadOnly = true;
            this.TextBoxManufacturerMode.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxManufacturerMode.Size = new System.Drawing.Size(96, 20);
            this.TextBoxManufacturerMode.TabIndex = 43;
            this.TextBoxManufacturerMode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxManufacturerMode.UseAnimation = true;
            //
            // TextBoxEventPriority
            //
            this.TextBoxEventPriority.Location = new System.Drawing.Point(104, 228);
            this.TextBoxEventPriority.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxEventPriority.Name = "TextBoxEventPriority";
            this.TextBoxEventPriority.ReadOnly = true;
            this.TextBoxEventPriority.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxEventPriority.Size = new System.Drawing.Size(96, 20);
            this.TextBoxEventPriority.TabIndex = 51;
            this.TextBoxEventPriority.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxEventPriority.UseAnimation = true;
            //
            // TextBoxOperatingMode
            //
            this.TextBoxOperatingMode.Location = new System.Drawing.Point(104, 116);
            this.TextBoxOperatingMode.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxOperatingMode.Name = "TextBoxOperatingMode";
            this.TextBoxOperatingMode.ReadOnly = true;
            this.TextBoxOperatingMode.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxOperatingMode.Size = new System.Drawing.Size(96, 20);
            this.TextBoxOperatingMode.TabIndex = 41;
            this.TextBoxOperatingMode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxOperatingMode.UseAnimation = true;
            //
            // TextBoxACAlwaysActive
            //
            this.TextBoxACAlwaysActive.Location = new System.Drawing.Point(304, 452);
            this.TextBoxACAlwaysActive.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxACAlwaysActive.Name = "TextBoxACAlwaysActive";
            this.TextBoxACAlwaysActive.ReadOnly = true;
            this.TextBoxACAlwaysActive.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxACAlwaysActive.Size = new System.Drawing.Size(96, 20);
            this.TextBoxACAlwaysActive.TabIndex = 73;
            this.TextBoxACAlwaysActive.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxACAlwaysActive.UseAnimation = true;
            //
            // TextBoxNumberOfInstances
            //
            this.TextBoxNumberOfInstances.Location = new System.Drawing.Point(104, 452);
            this.TextBoxNumberOfInstances.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxNumberOfInstances.Name = "TextBoxNumberOfInstances";
            this.TextBoxNumberOfInstances.ReadOnly = true;
            this.TextBoxNumberOfInstances.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxNumberOfInstances.Size = new System.Drawing.Size(96, 20);
            this.TextBoxNumberOfInstances.TabIndex = 71;
            this.TextBoxNumberOfInstances.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxNumberOfInstances.UseAnimation = true;
            //
            // TextBoxNextFeatureType
            //
            this.TextBoxNextFeatureType.Location = new System.Drawing.Point(304, 396);
            this.TextBoxNextFeatureType.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxNextFeatureType.Name = "TextBoxNextFeatureType";
            this.TextBoxNextFeatureType.ReadOnly = true;
            this.TextBoxNextFeatureType.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxNextFeatureType.Size = new System.Drawing.Size(96, 20);
            this.TextBoxNextFeatureType.TabIndex = 65;
            this.TextBoxNextFeatureType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxNextFeatureType.UseAnimation = true;
            //
            // TextBoxFeatureType
            //
            this.TextBoxFeatureType.Location = new System.Drawing.Point(104, 396);
            this.TextBoxFeatureType.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxFeatureType.Name = "TextBoxFeatureType";
            this.TextBoxFeatureType.ReadOnly = true;
            this.TextBoxFeatureType.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxFeatureType.Size = new System.Drawing.Size(96, 20);
            this.TextBoxFeatureType.TabIndex = 63;
            this.TextBoxFeatureType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxFeatureType.UseAnimation = true;
            //
            // TextBoxVersionNumber
            //
            this.TextBoxVersionNumber.Location = new System.Drawing.Point(104, 424);
            this.TextBoxVersionNumber.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxVersionNumber.Name = "TextBoxVersionNumber";
            this.TextBoxVersionNumber.ReadOnly = true;
            this.TextBoxVersionNumber.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxVersionNumber.Size = new System.Drawing.Size(96, 20);
            this.TextBoxVersionNumber.TabIndex = 67;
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
            this.TextBoxMissingShortAddress.Location = new System.Drawing.Point(104, 340);
            this.TextBoxMissingShortAddress.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxMissingShortAddress.Name = "TextBoxMissingShortAddress";
            this.TextBoxMissingShortAddress.ReadOnly = true;
            this.TextBoxMissingShortAddress.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxMissingShortAddress.Size = new System.Drawing.Size(96, 20);
            this.TextBoxMissingShortAddress.TabIndex = 59;
            this.TextBoxMissingShortAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxMissingShortAddress.UseAnimation = true;
            //
            // TextBoxPowerCycleNotification
            //
            this.TextBoxPowerCycleNotification.Location = new System.Drawing.Point(104, 200);
            this.TextBoxPowerCycleNotification.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxPowerCycleNotification.Name = "TextBoxPowerCycleNotification";
            this.TextBoxPowerCycleNotification.ReadOnly = true;
            this.TextBoxPowerCycleNotification.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxPowerCycleNotification.Size = new System.Drawing.Size(96, 20);
            this.TextBoxPowerCycleNotification.TabIndex = 49;
            this.TextBoxPowerCycleNotification.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxPowerCycleNotification.UseAnimation = true;
            //
            // TextBoxCapabilities
            //
            this.TextBoxCapabilities.Location = new System.Drawing.Point(304, 424);
            this.TextBoxCapabilities.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxCapabilities.Name = "TextBoxCapabilities";
            this.TextBoxCapabilities.ReadOnly = true;
            this.TextBoxCapabilities.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxCapabilities.Size = new System.Drawing.Size(96, 20);
            this.TextBoxCapabilities.TabIndex = 69;
            this.TextBoxCapabilities.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxCapabilities.UseAnimation = true;
            //
            // ButtonEventPriority
            //
            ((System.Windows.Forms.Control)(this.ButtonEventPriority)).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonEventPriority)).ButtonText = "Event priority";
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonEventPriority)).Clickable = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonEventPriority)).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonEventPriority)).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonEventPriority)).FontSizeScale = 1F;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonEventPriority)).HoverAnimationRate = 30;
            this.ButtonEventPriority.IsVirtualDisabled = false;
            ((System.Windows.Forms.Control)(this.ButtonEventPriority)).Location = new System.Drawing.Point(4, 228);
            ((System.Windows.Forms.Control)(this.ButtonEventPriority)).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)(this.ButtonEventPriority)).MinimumSize = new System.Drawing.Size(0, 24);
            ((System.Windows.Forms.Control)(this.ButtonEventPriority)).Name = "ButtonEventPriority";
            this.ButtonEventPriority.ProgressAnimationRate = 4;
            ((System.Windows.Forms.Control)(this.ButtonEventPriority)).RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonEventPriority)).ShowFocus = true;
            this.ButtonEventPriority.ShowProgressAnimation = false;
            this.ButtonEventPriority.ShowProgressAnimationVertical = false;
            ((System.Windows.Forms.Control)(this.ButtonEventPriority)).Size = new System.Drawing.Size(96, 24);
            ((System.Windows.Forms.Control)(this.ButtonEventPriority)).TabIndex = 50;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonEventPriority)).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonEventPriority)).TextMargin = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonEventPriority)).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonEventPriority)).TextYOffset = 0;
            ((System.Windows.Forms.Control)(this.ButtonEventPriority)).Click += new System.EventHandler(this.ButtonClick_Handler);
            ((System.Windows.Forms.Control)(this.ButtonEventPriority)).DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            //
            // ButtonManufacturerMode
            //
            ((System.Windows.Forms.Control)(this.ButtonManufacturerMode)).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonManufacturerMode)).ButtonText = "Manu. Spec. Mode";
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonManufacturerMode)).Clickable = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonManufacturerMode)).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonManufacturerMode)).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonManufacturerMode)).FontSizeScale = 0.9F;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonManufacturerMode)).HoverAnimationRate = 30;
            this.ButtonManufacturerMode.IsVirtualDisabled = false;
            ((System.Windows.Forms.Control)(this.ButtonManufacturerMode)).Location = new System.Drawing.Point(204, 116);
            ((System.Windows.Forms.Control)(this.ButtonManufacturerMode)).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)(this.ButtonManufacturerMode)).MinimumSize = new System.Drawing.Size(0, 24);
            ((System.Windows.Forms.Control)(this.ButtonManufacturerMode)).Name = "ButtonManufacturerMode";
            this.ButtonManufacturerMode.ProgressAnimationRate = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonManufacturerMode)).ShowFocus = true;
            this.ButtonManufacturerMode.ShowProgressAnimation = false;
            this.ButtonManufacturerMode.ShowProgressAnimationVertical = false;
            ((System.Windows.Forms.Control)(this.ButtonManufacturerMode)).Size = new System.Drawing.Size(96, 24);
            ((System.Windows.Forms.Control)(this.ButtonManufacturerMode)).TabIndex = 42;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonManufacturerMode)).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonManufacturerMode)).TextMargin = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonManufacturerMode)).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonManufacturerMode)).TextYOffset = 0;
            ((System.Windows.Forms.Control)(this.ButtonManufacturerMode)).Click += new System.EventHandler(this.ButtonClick_Handler);
            ((System.Windows.Forms.Control)(this.ButtonManufacturerMode)).DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            //
            // ButtonOperatingMode
            //
            ((System.Windows.Forms.Control)(this.ButtonOperatingMode)).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonOperatingMode)).ButtonText = "Operating Mode";
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonOperatingMode)).Clickable = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonOperatingMode)).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonOperatingMode)).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonOperatingMode)).FontSizeScale = 1F;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonOperatingMode)).HoverAnimationRate = 30;
            this.ButtonOperatingMode.IsVirtualDisabled = false;
            ((System.Windows.Forms.Control)(this.ButtonOperatingMode)).Location = new System.Drawing.Point(4, 116);
            ((System.Windows.Forms.Control)(this.ButtonOperatingMode)).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)(this.ButtonOperatingMode)).MinimumSize = new System.Drawing.Size(0, 24);
            ((System.Windows.Forms.Control)(this.ButtonOperatingMode)).Name = "ButtonOperatingMode";
            this.ButtonOperatingMode.ProgressAnimationRate = 4;
            ((System.Windows.Forms.Control)(this.ButtonOperatingMode)).RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonOperatingMode)).ShowFocus = true;
            this.ButtonOperatingMode.ShowProgressAnimation = false;
            this.ButtonOperatingMode.ShowProgressAnimationVertical = false;
            ((System.Windows.Forms.Control)(this.ButtonOperatingMode)).Size = new System.Drawing.Size(96, 24);
            ((System.Windows.Forms.Control)(this.ButtonOperatingMode)).TabIndex = 40;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonOperatingMode)).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonOperatingMode)).TextMargin = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonOperatingMode)).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonOperatingMode)).TextYOffset = 0;
            ((System.Windows.Forms.Control)(this.ButtonOperatingMode)).Click += new System.EventHandler(this.ButtonClick_Handler);
            ((System.Windows.Forms.Control)(this.ButtonOperatingMode)).DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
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
            // ButtonACAlwaysActive
            //
            ((System.Windows.Forms.Control)(this.ButtonACAlwaysActive)).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonACAlwaysActive)).ButtonText = "AC Always Active";
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonACAlwaysActive)).Clickable = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonACAlwaysActive)).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonACAlwaysActive)).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonACAlwaysActive)).FontSizeScale = 0.98F;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonACAlwaysActive)).HoverAnimationRate = 30;
            this.ButtonACAlwaysActive.IsVirtualDisabled = false;
            ((System.Windows.Forms.Control)(this.ButtonACAlwaysActive)).Location = new System.Drawing.Point(204, 452);
            ((System.Windows.Forms.Control)(this.ButtonACAlwaysActive)).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)(this.ButtonACAlwaysActive)).MinimumSize = new System.Drawing.Size(0, 24);
            ((System.Windows.Forms.Control)(this.ButtonACAlwaysActive)).Name = "ButtonACAlwaysActive";
            this.ButtonACAlwaysActive.ProgressAnimationRate = 4;
            ((System.Windows.Forms.Control)(this.ButtonACAlwaysActive)).RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonACAlwaysActive)).ShowFocus = true;
            this.ButtonACAlwaysActive.ShowProgressAnimation = false;
            this.ButtonACAlwaysActive.ShowProgressAnimationVertical = false;
            ((System.Windows.Forms.Control)(this.ButtonACAlwaysActive)).Size = new System.Drawing.Size(96, 24);
            ((System.Windows.Forms.Control)(this.ButtonACAlwaysActive)).TabIndex = 72;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonACAlwaysActive)).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonACAlwaysActive)).TextMargin = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonACAlwaysActive)).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonACAlwaysActive)).TextYOffset = 0;
            ((System.Windows.Forms.Control)(this.ButtonACAlwaysActive)).Click += new System.EventHandler(this.ButtonClick_Handler);
            ((System.Windows.Forms.Control)(this.ButtonACAlwaysActive)).DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            //
            // TextBoxResetState
            //
            this.TextBoxResetState.Location = new System.Drawing.Point(304, 340);
            this.TextBoxResetState.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxResetState.Name = "TextBoxResetState";
            this.TextBoxResetState.ReadOnly = true;
            this.TextBoxResetState.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxResetState.Size = new System.Drawing.Size(96, 20);
            this.TextBoxResetState.TabIndex = 61;
            this.TextBoxResetState.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxResetState.UseAnimation = true;
            //
            // TextBoxQuiescentMode
            //
            this.TextBoxQuiescentMode.Location = new System.Drawing.Point(304, 172);
            this.TextBoxQuiescentMode.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxQuiescentMode.Name = "TextBoxQuiescentMode";
            this.TextBoxQuiescentMode.ReadOnly = true;
            this.TextBoxQuiescentMode.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxQuiescentMode.Size = new System.Drawing.Size(96, 20);
            this.TextBoxQuiescentMode.TabIndex = 47;
            this.TextBoxQuiescentMode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxQuiescentMode.UseAnimation = true;
            //
            // ButtonNumberOfInstances
            //
            ((System.Windows.Forms.Control)(this.ButtonNumberOfInstances)).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonNumberOfInstances)).ButtonText = "Num. of Instances";
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonNumberOfInstances)).Clickable = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonNumberOfInstances)).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonNumberOfInstances)).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonNumberOfInstances)).FontSizeScale = 0.95F;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonNumberOfInstances)).HoverAnimationRate = 30;
            this.ButtonNumberOfInstances.IsVirtualDisabled = false;
            ((System.Windows.Forms.Control)(this.ButtonNumberOfInstances)).Location = new System.Drawing.Point(4, 452);
            ((System.Windows.Forms.Control)(this.ButtonNumberOfInstances)).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)(this.ButtonNumberOfInstances)).MinimumSize = new System.Drawing.Size(0, 24);
            ((System.Windows.Forms.Control)(this.ButtonNumberOfInstances)).Name = "ButtonNumberOfInstances";
            this.ButtonNumberOfInstances.ProgressAnimationRate = 4;
            ((System.Windows.Forms.Control)(this.ButtonNumberOfInstances)).RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonNumberOfInstances)).ShowFocus = true;
            this.ButtonNumberOfInstances.ShowProgressAnimation = false;
            this.ButtonNumberOfInstances.ShowProgressAnimationVertical = false;
            ((System.Windows.Forms.Control)(this.ButtonNumberOfInstances)).Size = new System.Drawing.Size(96, 24);
            ((System.Windows.Forms.Control)(this.ButtonNumberOfInstances)).TabIndex = 70;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonNumberOfInstances)).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonNumberOfInstances)).TextMargin = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonNumberOfInstances)).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonNumberOfInstances)).TextYOffset = 0;
            ((System.Windows.Forms.Control)(this.ButtonNumberOfInstances)).Click += new System.EventHandler(this.ButtonClick_Handler);
            ((System.Windows.Forms.Control)(this.ButtonNumberOfInstances)).DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            //
            // ButtonNextFeatureType
            //
            ((System.Windows.Forms.Control)(this.ButtonNextFeatureType)).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonNextFeatureType)).ButtonText = "Next Feature Type";
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonNextFeatureType)).Clickable = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonNextFeatureType)).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonNextFeatureType)).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonNextFeatureType)).FontSizeScale = 0.93F;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonNextFeatureType)).HoverAnimationRate = 30;
            this.ButtonNextFeatureType.IsVirtualDisabled = false;
            ((System.Windows.Forms.Control)(this.ButtonNextFeatureType)).Location = new System.Drawing.Point(204, 396);
            ((System.Windows.Forms.Control)(this.ButtonNextFeatureType)).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)(this.ButtonNextFeatureType)).MinimumSize = new System.Drawing.Size(0, 24);
            ((System.Windows.Forms.Control)(this.ButtonNextFeatureType)).Name = "ButtonNextFeatureType";
            this.ButtonNextFeatureType.ProgressAnimationRate = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonNextFeatureType)).ShowFocus = true;
            this.ButtonNextFeatureType.ShowProgressAnimation = false;
            this.ButtonNextFeatureType.ShowProgressAnimationVertical = false;
            ((System.Windows.Forms.Control)(this.ButtonNextFeatureType)).Size = new System.Drawing.Size(96, 24);
            ((System.Windows.Forms.Control)(this.ButtonNextFeatureType)).TabIndex = 64;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonNextFeatureType)).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonNextFeatureType)).TextMargin = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonNextFeatureType)).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonNextFeatureType)).TextYOffset = 0;
            ((System.Windows.Forms.Control)(this.ButtonNextFeatureType)).Click += new System.EventHandler(this.ButtonClick_Handler);
            ((System.Windows.Forms.Control)(this.ButtonNextFeatureType)).DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            //
            // ButtonFeatureType
            //
            ((System.Windows.Forms.Control)(this.ButtonFeatureType)).BackColor = System.Drawing.Color.Transparent;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonFeatureType)).ButtonText = "Feature Type";
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonFeatureType)).Clickable = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonFeatureType)).EnableHoverAnimation = false;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonFeatureType)).EnableMouseButtonActionByKey = true;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonFeatureType)).FontSizeScale = 1F;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonFeatureType)).HoverAnimationRate = 30;
            this.ButtonFeatureType.IsVirtualDisabled = false;
            ((System.Windows.Forms.Control)(this.ButtonFeatureType)).Location = new System.Drawing.Point(4, 396);
            ((System.Windows.Forms.Control)(this.ButtonFeatureType)).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)(this.ButtonFeatureType)).MinimumSize = new System.Drawing.Size(0, 24);
            ((System.Windows.Forms.Control)(this.ButtonFeatureType)).Name = "ButtonFeatureType";
            this.ButtonFeatureType.ProgressAnimationRate = 4;
            ((System.Windows.Forms.Control)(this.ButtonFeatureType)).RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonFeatureType)).ShowFocus = true;
            this.ButtonFeatureType.ShowProgressAnimation = false;
            this.ButtonFeatureType.ShowProgressAnimationVertical = false;
            ((System.Windows.Forms.Control)(this.ButtonFeatureType)).Size = new System.Drawing.Size(96, 24);
            ((System.Windows.Forms.Control)(this.ButtonFeatureType)).TabIndex = 62;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonFeatureType)).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonFeatureType)).TextMargin = 4;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonFeatureType)).TextXOffset = 0;
            ((SkinDesign.PelvoLia.AbstractButton.aAbstractButton)(this.ButtonFeatureType)).TextYOffset = 0;
            ((System.Windows.Forms.Control)(this.ButtonFeatureType)).Click += new System.EventHandler(this.ButtonClick_Handler);
            ((System.Windows.Forms.Control)(this.ButtonFeatureType)).DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            //
            // TextBoxACEnabled
            //
            this.TextBoxACEnabled.Location = new System.Drawing.Point(104, 172);
            this.TextBoxACEnabled.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxACEnabled.Name = "TextBoxACEnabled";
            this.TextBoxACEnabled.ReadOnly = true;
            this.TextBoxACEnabled.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxACEnabled.Size = new System.Drawing.Size(96, 20);
            this.TextBoxACEnabled.TabIndex = 45;
            this.TextBoxACEnabled.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxACEnabled.UseAnimation = true;
            //
            // ButtonVersionNumber
            //
            ((System.Windows.Forms.Control)(this.ButtonVersionNumber)).BackColor = System.Drawing.Color.Transparent;
        }
    }
}
