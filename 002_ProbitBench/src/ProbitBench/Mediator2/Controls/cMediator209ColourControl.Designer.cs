namespace ProbitBench.Mediator2.Controls
{
    internal partial class cMediator209ColourControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.ComboBox dd_209PrimaryN;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox209TempRGBWAFControl;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox209TempA;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox209TempG;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox209TempW;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox209TempR;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox209TempF;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox209TempPrimaryN;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox209TempB;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox209TempTc;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox209TempY;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox209TempX;
        private SkinDesign.PelvoLia.Button.cButton Button209SetTempTc;
        private SkinDesign.PelvoLia.Button.cButton Button209SetTempXY;
        private SkinDesign.PelvoLia.Button.cButton Button209TcStepWarmer;
        private SkinDesign.PelvoLia.Button.cButton Button209YStepDown;
        private SkinDesign.PelvoLia.Button.cButton Button209SetTempRGBWAFControl;
        private SkinDesign.PelvoLia.Button.cButton Button209SetTempWAF;
        private SkinDesign.PelvoLia.Button.cButton Button209SetTempRGB;
        private SkinDesign.PelvoLia.Button.cButton Button209TempPrimaryN;
        private SkinDesign.PelvoLia.Button.cButton Button209TcStepCooler;
        private SkinDesign.PelvoLia.Button.cButton Button209YStepUp;
        private SkinDesign.PelvoLia.Button.cButton Button209CopyReportToTemp;
        private SkinDesign.PelvoLia.Button.cButton Button209Activate;
        private SkinDesign.PelvoLia.Button.cButton Button209XStepDown;
        private SkinDesign.PelvoLia.Button.cButton Button209XStepUp;
    }
}
