/*
 * Hosts a fixed-size 798 by 52 strip of skinned check buttons and a signal form display, and hands
 * each one out through a read-only property so outside code can set its state and hook its events.
 * The DALI line and test running buttons are not clickable and act as indicators that are set from
 * outside. The test running button rewrites its own caption whenever its value changes. SetOnline
 * is the one place that changes several buttons at once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ManualControl
{
	/// <summary>
	/// Manual control links GUI items to internal labels/commands
	/// <para />
	/// The GUI contains these items:
	///		- DALI line and test running status
	///		- DALI line signal level & form (voltage, current)
	///		- Bus supply
	///		- 6 switch buttons
	///		- DUT Power
	/// </summary>
	public class cManualControlGUIHook : System.Windows.Forms.UserControl
	{
        /// <summary> Required designer variable. </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Created and laid out in InitializeComponent. The control keeps no state of its own
        /// beyond these child controls.
        /// </summary>
        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton PowerOnDUTBtn;
        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton DALILineBtn;
        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton TestRunningBtn;
        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton Switch1Btn;
        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton Switch2Btn;
        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton Switch3Btn;
        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton Switch4Btn;
        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton Switch5Btn;
        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton Switch6Btn;
        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton BusSupplyBtn;
        /// <summary>
        /// Each getter returns the live child button, so a caller that sets Checked or Text changes
        /// what is shown here.
        /// </summary>
        public SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton PowerOnDUTButton
        {
            get { return this.PowerOnDUTBtn; }
        }
        public SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton Switch1Button
        {
            get { return this.Switch1Btn; }
        }
        
        public SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton Switch2Button
        {
            get { return this.Switch2Btn; }
        }
        public SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton Switch3Button
        {
            get { return this.Switch3Btn; }
        }
        public SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton Switch4Button
        {
            get { return this.Switch4Btn; }
        }
        public SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton Switch5Button
        {
            get { return this.Switch5Btn; }
        }
        public SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton Switch6Button
        {
            get { return this.Switch6Btn; }
        }
        public SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton BusSupplyButton
        {
            get { return this.BusSupplyBtn; }
        }
        /// <summary>
        /// Signal form display, placed between the test running indicator and the bus supply
        /// button.
        /// </summary>
        private PelvoLia.cSignalFormControl SignalFormCtrl;
        public PelvoLia.cSignalFormControl SignalFormControl
        {
            get{return this.SignalFormCtrl;}
        }
        public SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton DALILineButton
        {
            get { return this.DALILineBtn; }
        }

        public SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton TestRunningButton
        {
            get { return this.TestRunningBtn; }
        }

        /// <summary>
        /// Going online only re-enables the strip and restores no button state. Going offline also
        /// clears the buttons, so a reconnect starts with them unchecked.
        /// </summary>
        public void SetOnline(bool online)
        {
            if (online == true)
            {
                this.Enabled = true;
            }
            else
            {
                // Disabling this UserControl also leaves every child button disabled, so nothing
                // can be toggled while offline.
                this.Enabled = false;
                // Every button except BusSupplyBtn is cleared here; BusSupplyBtn keeps its Checked
                // value as it was.
                this.PowerOnDUTBtn.Checked = false;
                this.Switch1Btn.Checked = false;
                this.Switch2Btn.Checked = false;
                this.Switch3Btn.Checked = false;
                this.Switch4Btn.Checked = false;
                this.Switch5Btn.Checked = false;
                this.Switch6Btn.Checked = false;
                this.DALILineBtn.Checked = false;
                // Indicator captions go back to the same start texts that InitializeComponent
                // gives them.
                this.DALILineBtn.Text = "DALI unknown";
                this.TestRunningBtn.Checked = false;
                this.TestRunningBtn.Text = "Test not running";
            }
        }

		
		/// <summary>
		/// InitializeComponent must run first because it creates every child field that SetOnline
		/// and the properties use.
		/// </summary>
		public cManualControlGUIHook()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// DoubleBuffering required to avoid flicker
			DoubleBuffered = true;
			// AllPaintingInWmPaint with OptimizedDoubleBuffer draws the control in one off-screen
			// pass, and ResizeRedraw repaints it whenever its size changes.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

       
        private void PowerOnDUTBtn_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the indicator caption in step with Checked: true shows "Test running" and false
        /// shows "Test not running".
        /// </summary>
        private void TestRunningBtn_ValueChanged(object sender, EventArgs e)
        {
            if (TestRunningBtn.Checked)
            {
                TestRunningBtn.Text = "Test running";
            }
            else
            {
                TestRunningBtn.Text = "Test not running";
            }
        }


		/// <summary> Clean up any resources being used. </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed children are released only when disposing is true, not on the finalizer
			// path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
        #region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SignalFormCtrl = new PelvoLia.cSignalFormControl();
            this.BusSupplyBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.TestRunningBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.DALILineBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.Switch6Btn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.Switch4Btn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.Switch2Btn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.Switch5Btn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.Switch3Btn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.Switch1Btn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.PowerOnDUTBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.SuspendLayout();
            // 
            // SignalFormCtrl
            // 
            this.SignalFormCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SignalFormCtrl.BackColor = System.Drawing.Color.Transparent;
            this.SignalFormCtrl.Location = new System.Drawing.Point(210, 2);
            this.SignalFormCtrl.Margin = new System.Windows.Forms.Padding(2);
            this.SignalFormCtrl.MinimumSize = new System.Drawing.Size(100, 0);
            this.SignalFormCtrl.Name = "SignalFormCtrl";
            this.SignalFormCtrl.Size = new System.Drawing.Size(150, 48);
            this.SignalFormCtrl.TabIndex = 2;
            // 
            // BusSupplyBtn
            // 
            this.BusSupplyBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BusSupplyBtn.BackColor = System.Drawing.Color.Transparent;
            this.BusSupplyBtn.ButtonText = "Bus supply";
            this.BusSupplyBtn.Checked = false;
            this.BusSupplyBtn.CheckedColorStart = System.Drawing.Color.Red;
            this.BusSupplyBtn.CheckedColorStop = System.Drawing.Color.OrangeRed;
            this.BusSupplyBtn.Clickable = true;
            this.BusSupplyBtn.EnableChecked = true;
            this.BusSupplyBtn.EnableHoverAnimation = false;
            this.BusSupplyBtn.HoverAnimationRate = 30;
            this.BusSupplyBtn.Location = new System.Drawing.Point(364, 2);
            this.BusSupplyBtn.Margin = new System.Windows.Forms.Padding(2);
            this.BusSupplyBtn.MediaCheckButtonText = "Bus supply";
            this.BusSupplyBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.None;
            this.BusSupplyBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.BusSupplyBtn.Name = "BusSupplyBtn";
            this.BusSupplyBtn.ProgressAnimationRate = 2;
            this.BusSupplyBtn.ShowFocus = true;
            this.BusSupplyBtn.ShowProgressAnimation = false;
            this.BusSupplyBtn.ShowProgressAnimationVertical = true;
            this.BusSupplyBtn.Size = new System.Drawing.Size(100, 48);
            this.BusSupplyBtn.TabIndex = 3;
            this.BusSupplyBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TestRunningBtn
            // 
            this.TestRunningBtn.BackColor = System.Drawing.Color.Transparent;
            this.TestRunningBtn.ButtonText = "Test not running";
            this.TestRunningBtn.Checked = false;
            this.TestRunningBtn.CheckedColorStart = System.Drawing.Color.Green;
            this.TestRunningBtn.CheckedColorStop = System.Drawing.Color.LimeGreen;
            this.TestRunningBtn.Clickable = false;
            this.TestRunningBtn.EnableChecked = true;
            this.TestRunningBtn.EnableHoverAnimation = false;
            this.TestRunningBtn.HoverAnimationRate = 30;
            this.TestRunningBtn.Location = new System.Drawing.Point(106, 2);
            this.TestRunningBtn.Margin = new System.Windows.Forms.Padding(2);
            this.TestRunningBtn.MediaCheckButtonText = "Test not running";
            this.TestRunningBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.None;
            this.TestRunningBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.TestRunningBtn.Name = "TestRunningBtn";
            this.TestRunningBtn.ProgressAnimationRate = 2;
            this.TestRunningBtn.ShowFocus = false;
            this.TestRunningBtn.ShowProgressAnimation = false;
            this.TestRunningBtn.ShowProgressAnimationVertical = true;
            this.TestRunningBtn.Size = new System.Drawing.Size(100, 48);
            this.TestRunningBtn.TabIndex = 1;
            this.TestRunningBtn.TabStop = false;
            this.TestRunningBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.TestRunningBtn.ValueChanged += new System.EventHandler(this.TestRunningBtn_ValueChanged);
            // 
            // DALILineBtn
            // 
            this.DALILineBtn.BackColor = System.Drawing.Color.Transparent;
            this.DALILineBtn.ButtonText = "DALI unknown";
            this.DALILineBtn.Checked = false;
            this.DALILineBtn.CheckedColorStart = System.Drawing.Color.Red;
            this.DALILineBtn.CheckedColorStop = System.Drawing.Color.OrangeRed;
            this.DALILineBtn.Clickable = false;
            this.DALILineBtn.EnableChecked = true;
            this.DALILineBtn.EnableHoverAnimation = false;
            this.DALILineBtn.HoverAnimationRate = 30;
            this.DALILineBtn.Location = new System.Drawing.Point(2, 2);
            this.DALILineBtn.Margin = new System.Windows.Forms.Padding(2);
            this.DALILineBtn.MediaCheckButtonText = "DALI unknown";
            this.DALILineBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.None;
            this.DALILineBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.DALILineBtn.Name = "DALILineBtn";
            this.DALILineBtn.ProgressAnimationRate = 2;
            this.DALILineBtn.ShowFocus = false;
            this.DALILineBtn.ShowProgressAnimation = false;
            this.DALILineBtn.ShowProgressAnimationVertical = true;
            this.DALILineBtn.Size = new System.Drawing.Size(100, 48);
            this.DALILineBtn.TabIndex = 0;
            this.DALILineBtn.TabStop = false;
            this.DALILineBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Switch6Btn
            // 
            this.Switch6Btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Switch6Btn.BackColor = System.Drawing.Color.Transparent;
            this.Switch6Btn.ButtonText = "Switch 6";
            this.Switch6Btn.Checked = false;
            this.Switch6Btn.CheckedColorStart = System.Drawing.Color.Green;
            this.Switch6Btn.CheckedColorStop = System.Drawing.Color.LimeGreen;
            this.Switch6Btn.Clickable = true;
            this.Switch6Btn.EnableChecked = true;
            this.Switch6Btn.EnableHoverAnimation = false;
            this.Switch6Btn.HoverAnimationRate = 30;
            this.Switch6Btn.Location = new System.Drawing.Point(620, 28);
            this.Switch6Btn.Margin = new System.Windows.Forms.Padding(2);
            this.Switch6Btn.MediaCheckButtonText = "Switch 6";
            this.Switch6Btn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.None;
            this.Switch6Btn.MinimumSize = new System.Drawing.Size(0, 22);
            this.Switch6Btn.Name = "Switch6Btn";
            this.Switch6Btn.ProgressAnimationRate = 2;
            this.Switch6Btn.ShowFocus = true;
            this.Switch6Btn.ShowProgressAnimation = false;
            this.Switch6Btn.ShowProgressAnimationVertical = true;
            this.Switch6Btn.Size = new System.Drawing.Size(72, 22);
            this.Switch6Btn.TabIndex = 9;
            this.Switch6Btn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Switch4Btn
            // 
            this.Switch4Btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Switch4Btn.BackColor = System.Drawing.Color.Transparent;
            this.Switch4Btn.ButtonText = "Switch 4";
            this.Switch4Btn.Checked = false;
            this.Switch4Btn.CheckedColorStart = System.Drawing.Color.Green;
            this.Switch4Btn.CheckedColorStop = System.Drawing.Color.LimeGreen;
            this.Switch4Btn.Clickable = true;
            this.Switch4Btn.EnableChecked = true;
            this.Switch4Btn.EnableHoverAnimation = false;
            this.Switch4Btn.HoverAnimationRate = 30;
            this.Switch4Btn.Location = new System.Drawing.Point(544, 28);
            this.Switch4Btn.Margin = new System.Windows.Forms.Padding(2);
            this.Switch4Btn.MediaCheckButtonText = "Switch 4";
            this.Switch4Btn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.None;
            this.Switch4Btn.MinimumSize = new System.Drawing.Size(0, 22);
            this.Switch4Btn.Name = "Switch4Btn";
            this.Switch4Btn.ProgressAnimationRate = 2;
            this.Switch4Btn.ShowFocus = true;
            this.Switch4Btn.ShowProgressAnimation = false;
            this.Switch4Btn.ShowProgressAnimationVertical = true;
            this.Switch4Btn.Size = new System.Drawing.Size(72, 22);
            this.Switch4Btn.TabIndex = 8;
            this.Switch4Btn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Switch2Btn
            // 
            this.Switch2Btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Switch2Btn.BackColor = System.Drawing.Color.Transparent;
            this.Switch2Btn.ButtonText = "Switch 2";
            this.Switch2Btn.Checked = false;
            this.Switch2Btn.CheckedColorStart = System.Drawing.Color.Green;
            this.Switch2Btn.CheckedColorStop = System.Drawing.Color.LimeGreen;
            this.Switch2Btn.Clickable = true;
            this.Switch2Btn.EnableChecked = true;
            this.Switch2Btn.EnableHoverAnimation = false;
            this.Switch2Btn.HoverAnimationRate = 30;
            this.Switch2Btn.Location = new System.Drawing.Point(468, 28);
            this.Switch2Btn.Margin = new System.Windows.Forms.Padding(2);
            this.Switch2Btn.MediaCheckButtonText = "Switch 2";
            this.Switch2Btn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.None;
            this.Switch2Btn.MinimumSize = new System.Drawing.Size(0, 22);
            this.Switch2Btn.Name = "Switch2Btn";
            this.Switch2Btn.ProgressAnimationRate = 2;
            this.Switch2Btn.ShowFocus = true;
            this.Switch2Btn.ShowProgressAnimation = false;
            this.Switch2Btn.ShowProgressAnimationVertical = true;
            this.Switch2Btn.Size = new System.Drawing.Size(72, 22);
            this.Switch2Btn.TabIndex = 7;
            this.Switch2Btn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Switch5Btn
            // 
            this.Switch5Btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Switch5Btn.BackColor = System.Drawing.Color.Transparent;
            this.Switch5Btn.ButtonText = "Switch 5";
            this.Switch5Btn.Checked = false;
            this.Switch5Btn.CheckedColorStart = System.Drawing.Color.Green;
            this.Switch5Btn.CheckedColorStop = System.Drawing.Color.LimeGreen;
            this.Switch5Btn.Clickable = true;
            this.Switch5Btn.EnableChecked = true;
            this.Switch5Btn.EnableHoverAnimation = false;
            this.Switch5Btn.HoverAnimationRate = 30;
            this.Switch5Btn.Location = new System.Drawing.Point(620, 2);
            this.Switch5Btn.Margin = new System.Windows.Forms.Padding(2);
            this.Switch5Btn.MediaCheckButtonText = "Switch 5";
            this.Switch5Btn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.None;
            this.Switch5Btn.MinimumSize = new System.Drawing.Size(0, 22);
            this.Switch5Btn.Name = "Switch5Btn";
            this.Switch5Btn.ProgressAnimationRate = 2;
            this.Switch5Btn.ShowFocus = true;
            this.Switch5Btn.ShowProgressAnimation = false;
            this.Switch5Btn.ShowProgressAnimationVertical = true;
            this.Switch5Btn.Size = new System.Drawing.Size(72, 22);
            this.Switch5Btn.TabIndex = 6;
            this.Switch5Btn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Switch3Btn
            // 
            this.Switch3Btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Switch3Btn.BackColor = System.Drawing.Color.Transparent;
            this.Switch3Btn.ButtonText = "Switch 3";
            this.Switch3Btn.Checked = false;
            this.Switch3Btn.CheckedColorStart = System.Drawing.Color.Green;
            this.Switch3Btn.CheckedColorStop = System.Drawing.Color.LimeGreen;
            this.Switch3Btn.Clickable = true;
            this.Switch3Btn.EnableChecked = true;
            this.Switch3Btn.EnableHoverAnimation = false;
            this.Switch3Btn.HoverAnimationRate = 30;
            this.Switch3Btn.Location = new System.Drawing.Point(544, 2);
            this.Switch3Btn.Margin = new System.Windows.Forms.Padding(2);
            this.Switch3Btn.MediaCheckButtonText = "Switch 3";
            this.Switch3Btn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.None;
            this.Switch3Btn.MinimumSize = new System.Drawing.Size(0, 22);
            this.Switch3Btn.Name = "Switch3Btn";
            this.Switch3Btn.ProgressAnimationRate = 2;
            this.Switch3Btn.ShowFocus = true;
            this.Switch3Btn.ShowProgressAnimation = false;
            this.Switch3Btn.ShowProgressAnimationVertical = true;
            this.Switch3Btn.Size = new System.Drawing.Size(72, 22);
            this.Switch3Btn.TabIndex = 5;
            this.Switch3Btn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Switch1Btn
            // 
            this.Switch1Btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Switch1Btn.BackColor = System.Drawing.Color.Transparent;
            this.Switch1Btn.ButtonText = "Switch 1";
            this.Switch1Btn.Checked = false;
            this.Switch1Btn.CheckedColorStart = System.Drawing.Color.Green;
            this.Switch1Btn.CheckedColorStop = System.Drawing.Color.LimeGreen;
            this.Switch1Btn.Clickable = true;
            this.Switch1Btn.EnableChecked = true;
            this.Switch1Btn.EnableHoverAnimation = false;
            this.Switch1Btn.HoverAnimationRate = 30;
            this.Switch1Btn.Location = new System.Drawing.Point(468, 2);
            this.Switch1Btn.Margin = new System.Windows.Forms.Padding(2);
            this.Switch1Btn.MediaCheckButtonText = "Switch 1";
            this.Switch1Btn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.None;
            this.Switch1Btn.MinimumSize = new System.Drawing.Size(0, 22);
            this.Switch1Btn.Name = "Switch1Btn";
            this.Switch1Btn.ProgressAnimationRate = 2;
            this.Switch1Btn.ShowFocus = true;
            this.Switch1Btn.ShowProgressAnimation = false;
            this.Switch1Btn.ShowProgressAnimationVertical = true;
            this.Switch1Btn.Size = new System.Drawing.Size(72, 22);
            this.Switch1Btn.TabIndex = 4;
            this.Switch1Btn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PowerOnDUTBtn
            // 
            this.PowerOnDUTBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PowerOnDUTBtn.BackColor = System.Drawing.Color.Transparent;
            this.PowerOnDUTBtn.ButtonText = "Power on DUT";
            this.PowerOnDUTBtn.Checked = false;
            this.PowerOnDUTBtn.CheckedColorStart = System.Drawing.Color.Red;
            this.PowerOnDUTBtn.CheckedColorStop = System.Drawing.Color.OrangeRed;
            this.PowerOnDUTBtn.Clickable = true;
            this.PowerOnDUTBtn.EnableChecked = true;
            this.PowerOnDUTBtn.EnableHoverAnimation = false;
            this.PowerOnDUTBtn.HoverAnimationRate = 30;
            this.PowerOnDUTBtn.Location = new System.Drawing.Point(696, 2);
            this.PowerOnDUTBtn.Margin = new System.Windows.Forms.Padding(2);
            this.PowerOnDUTBtn.MediaCheckButtonText = "Power on DUT";
            this.PowerOnDUTBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Power;
            this.PowerOnDUTBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.PowerOnDUTBtn.Name = "PowerOnDUTBtn";
            this.PowerOnDUTBtn.ProgressAnimationRate = 2;
            this.PowerOnDUTBtn.ShowFocus = true;
            this.PowerOnDUTBtn.ShowProgressAnimation = false;
            this.PowerOnDUTBtn.ShowProgressAnimationVertical = true;
            this.PowerOnDUTBtn.Size = new System.Drawing.Size(100, 48);
            this.PowerOnDUTBtn.TabIndex = 10;
            this.PowerOnDUTBtn.TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.PowerOnDUTBtn.ValueChanged += new System.EventHandler(this.PowerOnDUTBtn_ValueChanged);
            // 
            // cManualControlGUIHook
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SignalFormCtrl);
            this.Controls.Add(this.BusSupplyBtn);
            this.Controls.Add(this.TestRunningBtn);
            this.Controls.Add(this.DALILineBtn);
            this.Controls.Add(this.Switch6Btn);
            this.Controls.Add(this.Switch4Btn);
            this.Controls.Add(this.Switch2Btn);
            this.Controls.Add(this.Switch5Btn);
            this.Controls.Add(this.Switch3Btn);
            this.Controls.Add(this.Switch1Btn);
            this.Controls.Add(this.PowerOnDUTBtn);
            this.DoubleBuffered = true;
            this.MaximumSize = new System.Drawing.Size(798, 52);
            this.MinimumSize = new System.Drawing.Size(798, 52);
            this.Name = "cManualControlGUIHook";
            this.Size = new System.Drawing.Size(798, 52);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
