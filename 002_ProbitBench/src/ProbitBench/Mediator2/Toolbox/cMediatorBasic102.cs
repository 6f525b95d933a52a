/*
 * A Windows Forms panel derived from aMacroControl that arranges five sub-controls (configuration,
 * arc power, query, memory banks, addressing) in titled group boxes and links each one back to
 * this panel. The constructor runs InitializeComponent, then forces handle creation, then assigns
 * the MacroControl links. AnswerCallback forwards device answers to all five sub-controls, but
 * only when the related command is of the DALI command-type version. EditionModeHasChanged reaches
 * only the memory bank control, and Init and Uninit do nothing.
 */
using System.Windows.Forms;

using MeasurementAPI;

using SkinDesign;
using SkinDesign.PelvoLia.GroupBox;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.MacroControl;
using ProbitBench.Mediator2.Controls;


namespace ProbitBench.Mediator2.Toolbox
{
    /// <summary>
    /// Mediator Basic 102
    /// </summary>
    class cMediatorBasic102 : aMacroControl
    {
        #region constructor / deconstructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public cMediatorBasic102()
            : base()
        {
            // add all chidren in all child main events for unsure that every thing is constructed (CreateControl did not work fine sometimes)
            this.InitializeComponent();

            // while InitializeComponent does not call CreateControl the next line ansures register the controls 
            if (!IsHandleCreated)
            {
                // A failure to create the handle is swallowed, so construction still reaches the
                // MacroControl assignments below.
                try { CreateHandle(); }
                catch { }
            }

            // set main macro control classes
            this.ArcPowerControl.MacroControl = this;
            // These links must come after InitializeComponent, which sets every sub-control's
            // MacroControl to null; assigning them earlier would leave the links null.
            this.ConfigurationControl.MacroControl = this;
            this.QueryControl.MacroControl = this;
            this.MemBankControl.MacroControl = this;
            this.InstallationControl.MacroControl = this;
        }

        #endregion

        #region overridden methods

        /// <summary>
        /// The main class has been initialized
        /// </summary>
        public override void Init()
        {

        }


        /// <summary>
        /// The main class has been un-initialized
        /// </summary>
        public override void Uninit()
        {

        }

        #endregion

        #region public methods

        /// <summary>
        /// the device have give an answer
        /// </summary>
        /// <param name="result">the drs result</param>
        /// <param name="related_device_type">the device type that has given the answer</param>
        /// <param name="related_command">the related device command</param>
        public void AnswerCallback(sDRSResult result, int? related_device_type, cCommandElementBase related_command)
        {
            // 2-series answer?
            if ((related_command != null) && related_command.IsCommandTypeVersion((byte)cCommandElementBase.eCommandTypeVersion.DALI))
            {
                // pass to sub controls
                this.ArcPowerControl.AnswerCallback(result, related_device_type, (cCommandElement2)related_command);
                // The cast to cCommandElement2 relies on the DALI version check above. A null
                // command is dropped silently. An exception in one sub-control stops delivery to
                // the sub-controls after it.
                this.ConfigurationControl.AnswerCallback(result, related_device_type, (cCommandElement2)related_command);
                this.QueryControl.AnswerCallback(result, related_device_type, (cCommandElement2)related_command);
                this.MemBankControl.AnswerCallback(result, related_device_type, (cCommandElement2)related_command);
                this.InstallationControl.AnswerCallback(result, related_device_type, (cCommandElement2)related_command);
            }
		}


        /// <summary>
        /// the edition mode has been changed
		/// </summary>
        public void EditionModeHasChanged()
        {
            // The other four sub-controls are not told about edition-mode changes.
            this.MemBankControl.EditionModeHasChanged();
        }

        #endregion

        #region protected/private methods

        /// <summary>
        /// Releases the unmanaged resources used by the Control and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call also disposes the child controls added to Controls, which covers the
            // group boxes and the sub-controls inside them.
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cGroupBox5 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.MemBankControl = new ProbitBench.Mediator2.Controls.cMediatorMemBankControl();
            this.cGroupBox4 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.QueryControl = new ProbitBench.Mediator2.Controls.cMediatorQueryControl();
            this.cGroupBox3 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.ConfigurationControl = new ProbitBench.Mediator2.Controls.cMediatorConfigurationControl();
            this.cGroupBox2 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.InstallationControl = new ProbitBench.Mediator2.Controls.cMediatorInstallationControl();
            this.cGroupBox1 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.ArcPowerControl = new ProbitBench.Mediator2.Controls.cMediatorArcPowerControl();
            this.cGroupBox5.SuspendLayout();
            this.cGroupBox4.SuspendLayout();
            this.cGroupBox3.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cGroupBox5
            // 
            this.cGroupBox5.ClipBoxLength = ((byte)(7));
            this.cGroupBox5.Controls.Add(this.MemBankControl);
            this.cGroupBox5.FullBoxDrawing = true;
            this.cGroupBox5.Location = new System.Drawing.Point(842, 2);
            this.cGroupBox5.Margin = new System.Windows.Forms.Padding(1);
            this.cGroupBox5.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox5.Name = "cGroupBox5";
            this.cGroupBox5.Padding = new System.Windows.Forms.Padding(4);
            this.cGroupBox5.Size = new System.Drawing.Size(416, 532);
            this.cGroupBox5.TabIndex = 3;
            this.cGroupBox5.TabStop = false;
            this.cGroupBox5.Text = "Memorybanks";
            this.cGroupBox5.TitleMiddlePosition = false;
            this.cGroupBox5.TitleVerticalOffset = 2;
            // 
            // MemBankControl
            // 
            this.MemBankControl.Location = new System.Drawing.Point(6, 18);
            this.MemBankControl.MacroControl = null;
            this.MemBankControl.Margin = new System.Windows.Forms.Padding(2);
            this.MemBankControl.Name = "MemBankControl";
            this.MemBankControl.Size = new System.Drawing.Size(404, 508);
            this.MemBankControl.TabIndex = 0;
            // 
            // cGroupBox4
            // 
            this.cGroupBox4.ClipBoxLength = ((byte)(7));
            this.cGroupBox4.Controls.Add(this.QueryControl);
            this.cGroupBox4.FullBoxDrawing = true;
            this.cGroupBox4.Location = new System.Drawing.Point(422, 2);
            this.cGroupBox4.Margin = new System.Windows.Forms.Padding(1);
            this.cGroupBox4.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox4.Name = "cGroupBox4";
            this.cGroupBox4.Padding = new System.Windows.Forms.Padding(4);
            this.cGroupBox4.Size = new System.Drawing.Size(416, 644);
            this.cGroupBox4.TabIndex = 2;
            this.cGroupBox4.TabStop = false;
            this.cGroupBox4.Text = "Query";
            this.cGroupBox4.TitleMiddlePosition = false;
            this.cGroupBox4.TitleVerticalOffset = 2;
            // 
            // QueryControl
            // 
            this.QueryControl.Location = new System.Drawing.Point(6, 18);
            this.QueryControl.MacroControl = null;
            this.QueryControl.Margin = new System.Windows.Forms.Padding(2);
            this.QueryControl.Name = "QueryControl";
            this.QueryControl.Size = new System.Drawing.Size(404, 620);
            this.QueryControl.TabIndex = 0;
            // 
            // cGroupBox3
            // 
            this.cGroupBox3.ClipBoxLength = ((byte)(7));
            this.cGroupBox3.Controls.Add(this.ConfigurationControl);
            this.cGroupBox3.FullBoxDrawing = true;
            this.cGroupBox3.Location = new System.Drawing.Point(2, 2);
            this.cGroupBox3.Margin = new System.Windows.Forms.Padding(1);
            this.cGroupBox3.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox3.Name = "cGroupBox3";
            this.cGroupBox3.Padding = new System.Windows.Forms.Padding(4);
            this.cGroupBox3.Size = new System.Drawing.Size(416, 392);
            this.cGroupBox3.TabIndex = 0;
            this.cGroupBox3.TabStop = false;
            this.cGroupBox3.Text = "Configuration";
            this.cGroupBox3.TitleMiddlePosition = false;
            this.cGroupBox3.TitleVerticalOffset = 2;
            // 
            // ConfigurationControl
            // 
            this.ConfigurationControl.Location = new System.Drawing.Point(6, 18);
            this.ConfigurationControl.MacroControl = null;
            this.ConfigurationControl.Margin = new System.Windows.Forms.Padding(2);
            this.ConfigurationControl.Name = "ConfigurationControl";
            this.ConfigurationControl.Size = new System.Drawing.Size(404, 368);
            this.ConfigurationControl.TabIndex = 0;
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.ClipBoxLength = ((byte)(7));
            this.cGroupBox2.Controls.Add(this.InstallationControl);
            this.cGroupBox2.FullBoxDrawing = true;
            this.cGroupBox2.Location = new System.Drawing.Point(842, 534);
            this.cGroupBox2.Margin = new System.Windows.Forms.Padding(1);
            this.cGroupBox2.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.cGroupBox2.Size = new System.Drawing.Size(416, 112);
            this.cGroupBox2.TabIndex = 4;
            this.cGroupBox2.TabStop = false;
            this.cGroupBox2.Text = "Addressing";
            this.cGroupBox2.TitleMiddlePosition = false;
            this.cGroupBox2.TitleVerticalOffset = 2;
            // 
            // InstallationControl
            // 
            this.InstallationControl.Location = new System.Drawing.Point(6, 18);
            this.InstallationControl.MacroControl = null;
            this.InstallationControl.Margin = new System.Windows.Forms.Padding(2);
            this.InstallationControl.Name = "InstallationControl";
            this.InstallationControl.Size = new System.Drawing.Size(404, 88);
            this.InstallationControl.TabIndex = 0;
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.ClipBoxLength = ((byte)(7));
            this.cGroupBox1.Controls.Add(this.ArcPowerControl);
            this.cGroupBox1.FullBoxDrawing = true;
            this.cGroupBox1.Location = new System.Drawing.Point(2, 394);
            this.cGroupBox1.Margin = new System.Windows.Forms.Padding(1);
            this.cGroupBox1.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.cGroupBox1.Size = new System.Drawing.Size(416, 252);
            this.cGroupBox1.TabIndex = 1;
            this.cGroupBox1.TabStop = false;
            this.cGroupBox1.Text = "Arc Power";
            this.cGroupBox1.TitleMiddlePosition = false;
            this.cGroupBox1.TitleVerticalOffset = 2;
            // 
            // ArcPowerControl
            // 
            this.ArcPowerControl.Location = new System.Drawing.Point(6, 18);
            this.ArcPowerControl.MacroControl = null;
            this.ArcPowerControl.Margin = new System.Windows.Forms.Padding(2);
            this.ArcPowerControl.Name = "ArcPowerControl";
            this.ArcPowerControl.Size = new System.Drawing.Size(404, 228);
            this.ArcPowerControl.TabIndex = 0;
            // 
            // cMediatorBasic102
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cGroupBox5);
            this.Controls.Add(this.cGroupBox4);
            this.Controls.Add(this.cGroupBox3);
            this.Controls.Add(this.cGroupBox2);
            this.Controls.Add(this.cGroupBox1);
            this.MinimumSize = new System.Drawing.Size(1260, 648);
            this.Name = "cMediatorBasic102";
            this.Size = new System.Drawing.Size(1260, 648);
            this.Title = "Basic 102";
            this.cGroupBox5.ResumeLayout(false);
            this.cGroupBox4.ResumeLayout(false);
            this.cGroupBox3.ResumeLayout(false);
            this.cGroupBox2.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }



        #endregion
        private System.ComponentModel.IContainer components;
        private cMediatorArcPowerControl ArcPowerControl;
        /// <summary>
        /// The group boxes only frame the sub-controls. Configuration sits at (2,2) with Arc Power
        /// under it at 2+392=394, Query fills the middle column at 644 high, and Memorybanks at
        /// (842,2) is 532 high, so Addressing starts at 534 and ends at 646 inside the 648 panel
        /// height.
        /// </summary>
        private cGroupBox cGroupBox1;
        private cGroupBox cGroupBox2;
        private cGroupBox cGroupBox3;
        private cMediatorInstallationControl InstallationControl;
        private cMediatorConfigurationControl ConfigurationControl;
        private cGroupBox cGroupBox4;
        private cGroupBox cGroupBox5;
        private cMediatorQueryControl QueryControl;
        private cMediatorMemBankControl MemBankControl;
    }
}
