/*
 * A Windows Forms panel derived from aMacroControl that arranges the general configuration, arc
 * power and query sub-controls next to a 207 query control and a 207 configuration control, each
 * in its own titled group box. The constructor runs InitializeComponent, then forces handle
 * creation, then links every sub-control back to this panel. AnswerCallback forwards a device
 * answer to all five sub-controls in a fixed order, but only when the related command is of the
 * DALI command-type version. Init and Uninit do nothing.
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
    /// Mediator Basic 207
    /// </summary>
    class cMediatorBasic207 : aMacroControl
    {
        #region constructor / deconstructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public cMediatorBasic207()
            : base()
        {
            // add all chidren in all child main events for unsure that every thing is constructed (CreateControl did not work fine sometimes)
            this.InitializeComponent();

            // while InitializeComponent does not call CreateControl the next line ansures register the controls 
            if (!IsHandleCreated)
            {
                // Any exception from handle creation is caught and ignored, so the sub-controls
                // are still linked below.
                try { CreateHandle(); }
                catch { }
            }

            // set main macro control classes
            this.ArcPowerControl.MacroControl = this;
            // InitializeComponent sets each MacroControl to null, so these assignments must stay
            // after that call.
            this.ConfigurationControl.MacroControl = this;
            this.QueryControl.MacroControl = this;
            this.Query207Control.MacroControl = this;
            this.Configuration207Control.MacroControl = this;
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
                // The cast to cCommandElement2 relies on the DALI version check above, and an
                // answer with a null command is ignored. Each sub-control gets the same result,
                // and an exception in one skips the rest.
                this.ConfigurationControl.AnswerCallback(result, related_device_type, (cCommandElement2)related_command);
                this.QueryControl.AnswerCallback(result, related_device_type, (cCommandElement2)related_command);
                this.Query207Control.AnswerCallback(result, related_device_type, (cCommandElement2)related_command);
                this.Configuration207Control.AnswerCallback(result, related_device_type, (cCommandElement2)related_command);
            }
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
            // The base call also disposes the group boxes and sub-controls held in Controls.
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
            this.Query207Control = new ProbitBench.Mediator2.Controls.cMediator207QueryControl();
            this.cGroupBox4 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.QueryControl = new ProbitBench.Mediator2.Controls.cMediatorQueryControl();
            this.cGroupBox3 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.ConfigurationControl = new ProbitBench.Mediator2.Controls.cMediatorConfigurationControl();
            this.cGroupBox1 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.ArcPowerControl = new ProbitBench.Mediator2.Controls.cMediatorArcPowerControl();
            this.cGroupBox2 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.Configuration207Control = new ProbitBench.Mediator2.Controls.cMediator207ConfigurationControl();
            this.cGroupBox5.SuspendLayout();
            this.cGroupBox4.SuspendLayout();
            this.cGroupBox3.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cGroupBox5
            // 
            this.cGroupBox5.ClipBoxLength = ((byte)(7));
            this.cGroupBox5.Controls.Add(this.Query207Control);
            this.cGroupBox5.FullBoxDrawing = true;
            this.cGroupBox5.Location = new System.Drawing.Point(842, 2);
            this.cGroupBox5.Margin = new System.Windows.Forms.Padding(1);
            this.cGroupBox5.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox5.Name = "cGroupBox5";
            this.cGroupBox5.Padding = new System.Windows.Forms.Padding(4);
            this.cGroupBox5.Size = new System.Drawing.Size(416, 392);
            this.cGroupBox5.TabIndex = 3;
            this.cGroupBox5.TabStop = false;
            this.cGroupBox5.Text = "Query LED / DT6 / 207";
            this.cGroupBox5.TitleMiddlePosition = false;
            this.cGroupBox5.TitleVerticalOffset = 2;
            // 
            // Query207Control
            // 
            this.Query207Control.Location = new System.Drawing.Point(6, 18);
            this.Query207Control.MacroControl = null;
            this.Query207Control.Margin = new System.Windows.Forms.Padding(2);
            this.Query207Control.Name = "Query207Control";
            this.Query207Control.Size = new System.Drawing.Size(404, 368);
            this.Query207Control.TabIndex = 0;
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
            // cGroupBox2
            // 
            this.cGroupBox2.ClipBoxLength = ((byte)(7));
            this.cGroupBox2.Controls.Add(this.Configuration207Control);
            this.cGroupBox2.FullBoxDrawing = true;
            this.cGroupBox2.Location = new System.Drawing.Point(842, 394);
            this.cGroupBox2.Margin = new System.Windows.Forms.Padding(1);
            this.cGroupBox2.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.cGroupBox2.Size = new System.Drawing.Size(416, 168);
            this.cGroupBox2.TabIndex = 4;
            this.cGroupBox2.TabStop = false;
            this.cGroupBox2.Text = "Configuration LED / DT6 / 207";
            this.cGroupBox2.TitleMiddlePosition = false;
            this.cGroupBox2.TitleVerticalOffset = 2;
            // 
            // Configuration207Control
            // 
            this.Configuration207Control.Location = new System.Drawing.Point(6, 18);
            this.Configuration207Control.MacroControl = null;
            this.Configuration207Control.Margin = new System.Windows.Forms.Padding(2);
            this.Configuration207Control.Name = "Configuration207Control";
            this.Configuration207Control.Size = new System.Drawing.Size(404, 144);
            this.Configuration207Control.TabIndex = 0;
            // 
            // cMediatorBasic207
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cGroupBox2);
            this.Controls.Add(this.cGroupBox5);
            this.Controls.Add(this.cGroupBox4);
            this.Controls.Add(this.cGroupBox3);
            this.Controls.Add(this.cGroupBox1);
            this.MinimumSize = new System.Drawing.Size(1260, 648);
            this.Name = "cMediatorBasic207";
            this.Size = new System.Drawing.Size(1260, 648);
            this.Title = "Basic LED / DT6 / 207";
            this.cGroupBox5.ResumeLayout(false);
            this.cGroupBox4.ResumeLayout(false);
            this.cGroupBox3.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            this.cGroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The group boxes only frame the sub-controls. The right column stacks the 207 query box
        /// at (842,2), 392 high, over the 207 configuration box at 2+392=394, which ends at
        /// 394+168=562. That leaves the space below it empty up to the 648 panel height.
        /// </summary>
        private cGroupBox cGroupBox1;
        private cGroupBox cGroupBox2;
        private cGroupBox cGroupBox3;
        private cGroupBox cGroupBox4;
        private cGroupBox cGroupBox5;
        private cMediatorConfigurationControl ConfigurationControl;
        private cMediatorArcPowerControl ArcPowerControl;
        private cMediatorQueryControl QueryControl;
        private cMediator207QueryControl Query207Control;
        private cMediator207ConfigurationControl Configuration207Control;
    }
}
