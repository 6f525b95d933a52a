/*
 * Builds a 1260×648 panel that frames five device-command controls in three columns and forwards
 * command answers to them. The constructor lays the controls out, tries to create a window handle,
 * then points each child's MacroControl at this panel. AnswerCallback hands an answer to all five
 * children only when its command reports type version 2.
 */
using System.Drawing;
using System.Windows.Forms;
using ProbitConstants.DALI;
using ProbitConstants.DALI.Constants2;

namespace ProbitBench.Mediator2.Toolbox
{
    #region cMediatorBasic202
    internal class cMediatorBasic202 : ProbitConstants.MacroControl.aMacroControl
    {
        private System.ComponentModel.IContainer components = null;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox cGroupBox1;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox cGroupBox2;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox cGroupBox3;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox cGroupBox4;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox cGroupBox5;
        private ProbitBench.Mediator2.Controls.cMediatorConfigurationControl ConfigurationControl;
        private ProbitBench.Mediator2.Controls.cMediatorArcPowerControl ArcPowerControl;
        private ProbitBench.Mediator2.Controls.cMediatorQueryControl QueryControl;
        private ProbitBench.Mediator2.Controls.cMediator202QueryControl Query202Control;
        private ProbitBench.Mediator2.Controls.cMediator202ConfigurationControl Configuration202Control;

        public cMediatorBasic202()
        {
            InitializeComponent();

            // vytvoreni handle v konstruktoru
            if (!IsHandleCreated)
            {
                // Any exception from CreateHandle is swallowed, so construction finishes and the
                // children below are still wired.
                try
                {
                    CreateHandle();
                }
                catch { }
            }

            // Must follow InitializeComponent, which sets each child's MacroControl to null and
            // would otherwise erase these links.
            this.ArcPowerControl.MacroControl = this;
            this.ConfigurationControl.MacroControl = this;
            this.QueryControl.MacroControl = this;
            this.Query202Control.MacroControl = this;
            this.Configuration202Control.MacroControl = this;
        }

        public override void Init()
        {
        }
        public override void Uninit()
        {
        }

        public void AnswerCallback(Constants.sDRSResult result,
            int? related_device_type,
            cCommandElementBase related_command)
        {
            // A null command, or one of any version other than 2, reaches no child control.
            if (null != related_command)
            {
                if (related_command.IsCommandTypeVersion(2))
                {
                    // The cast is backed by the version-2 check above; every child gets the same
                    // result and device type, in this order.
                    this.ArcPowerControl.AnswerCallback(result, related_device_type, (cCommandElement2)related_command);
                    this.ConfigurationControl.AnswerCallback(result, related_device_type, (cCommandElement2)related_command);
                    this.QueryControl.AnswerCallback(result, related_device_type, (cCommandElement2)related_command);
                    this.Query202Control.AnswerCallback(result, related_device_type, (cCommandElement2)related_command);
                    this.Configuration202Control.AnswerCallback(result, related_device_type, (cCommandElement2)related_command);
                }
                else if (related_command.IsCommandTypeVersion(3)) { }
                else if (related_command.IsCommandTypeVersion(4)) { }
                else if (related_command.IsCommandTypeVersion(5)) { }
                else if (related_command.IsCommandTypeVersion(6)) { }
                else if (related_command.IsCommandTypeVersion(7)) { }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal; the base call runs in both
            // cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Columns start at x = 2, 422 and 842 with 416 px wide boxes, so 842 + 416 = 1258 fits the
        /// 1260 width. Each column ends at 646, e.g. 2 + 308 = 310, then 310 + 336 = 646. Children
        /// sit at (6, 18) and are 12 px narrower and 24 px shorter than their box: 416×308 gives
        /// 404×284.
        /// </summary>
        private void InitializeComponent()
        {
            this.cGroupBox5 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.Query202Control = new ProbitBench.Mediator2.Controls.cMediator202QueryControl();
            this.cGroupBox4 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.QueryControl = new ProbitBench.Mediator2.Controls.cMediatorQueryControl();
            this.cGroupBox3 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.ConfigurationControl = new ProbitBench.Mediator2.Controls.cMediatorConfigurationControl();
            this.cGroupBox1 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.ArcPowerControl = new ProbitBench.Mediator2.Controls.cMediatorArcPowerControl();
            this.cGroupBox2 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.Configuration202Control = new ProbitBench.Mediator2.Controls.cMediator202ConfigurationControl();
            this.cGroupBox5.SuspendLayout();
            this.cGroupBox4.SuspendLayout();
            this.cGroupBox3.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cGroupBox5
            // 
            this.cGroupBox5.ClipBoxLength = 7;
            this.cGroupBox5.Controls.Add(this.Query202Control);
            this.cGroupBox5.FullBoxDrawing = true;
            this.cGroupBox5.Location = new System.Drawing.Point(842, 2);
            this.cGroupBox5.Margin = new System.Windows.Forms.Padding(1);
            this.cGroupBox5.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox5.Name = "cGroupBox5";
            this.cGroupBox5.Padding = new System.Windows.Forms.Padding(4);
            this.cGroupBox5.Size = new System.Drawing.Size(416, 308);
            this.cGroupBox5.TabIndex = 3;
            this.cGroupBox5.TabStop = false;
            this.cGroupBox5.Text = "Query Emergency / DT1 / 202";
            this.cGroupBox5.TitleMiddlePosition = false;
            this.cGroupBox5.TitleVerticalOffset = 2;
            // 
            // Query202Control
            // 
            this.Query202Control.Location = new System.Drawing.Point(6, 18);
            this.Query202Control.MacroControl = null;
            this.Query202Control.Margin = new System.Windows.Forms.Padding(2);
            this.Query202Control.Name = "Query202Control";
            this.Query202Control.Size = new System.Drawing.Size(404, 284);
            this.Query202Control.TabIndex = 0;
            // 
            // cGroupBox4
            // 
            this.cGroupBox4.ClipBoxLength = 7;
            this.cGroupBox4.Controls.Add(this.QueryControl);
            this.cGroupBox4.FullBoxDrawing = true;
            this.cGroupBox4.Location = new System.Drawing.Point(422, 2);
            this.cGroupBox4.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox4.Name = "cGroupBox4";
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
            this.cGroupBox3.ClipBoxLength = 7;
            this.cGroupBox3.Controls.Add(this.ConfigurationControl);
            this.cGroupBox3.FullBoxDrawing = true;
            this.cGroupBox3.Location = new System.Drawing.Point(2, 2);
            this.cGroupBox3.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox3.Name = "cGroupBox3";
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
            this.cGroupBox1.ClipBoxLength = 7;
            this.cGroupBox1.Controls.Add(this.ArcPowerControl);
            this.cGroupBox1.FullBoxDrawing = true;
            this.cGroupBox1.Location = new System.Drawing.Point(2, 394);
            this.cGroupBox1.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox1.Name = "cGroupBox1";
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
            this.cGroupBox2.ClipBoxLength = 7;
            this.cGroupBox2.Controls.Add(this.Configuration202Control);
            this.cGroupBox2.FullBoxDrawing = true;
            this.cGroupBox2.Location = new System.Drawing.Point(842, 310);
            this.cGroupBox2.Margin = new System.Windows.Forms.Padding(1);
            this.cGroupBox2.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.cGroupBox2.Size = new System.Drawing.Size(416, 336);
            this.cGroupBox2.TabIndex = 4;
            this.cGroupBox2.TabStop = false;
            this.cGroupBox2.Text = "Configuration Emergency / DT1 / 202";
            this.cGroupBox2.TitleMiddlePosition = false;
            this.cGroupBox2.TitleVerticalOffset = 2;
            // 
            // Configuration202Control
            // 
            this.Configuration202Control.Location = new System.Drawing.Point(6, 18);
            this.Configuration202Control.MacroControl = null;
            this.Configuration202Control.Margin = new System.Windows.Forms.Padding(2);
            this.Configuration202Control.Name = "Configuration202Control";
            this.Configuration202Control.Size = new System.Drawing.Size(404, 312);
            this.Configuration202Control.TabIndex = 0;
            // 
            // cMediatorBasic202
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cGroupBox2);
            this.Controls.Add(this.cGroupBox5);
            this.Controls.Add(this.cGroupBox4);
            this.Controls.Add(this.cGroupBox3);
            this.Controls.Add(this.cGroupBox1);
            this.MinimumSize = new System.Drawing.Size(1260, 648);
            this.Name = "cMediatorBasic202";
            this.Size = new System.Drawing.Size(1260, 648);
            this.Title = "Basic Emergency / DT1 / 202";
            this.cGroupBox5.ResumeLayout(false);
            this.cGroupBox4.ResumeLayout(false);
            this.cGroupBox3.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            this.cGroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
    #endregion
}
