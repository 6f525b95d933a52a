/*
 * Builds a 1260×648 panel that frames six device-command controls, three of them for colour, in
 * three columns and forwards command answers to them. The constructor lays the controls out, tries
 * to create a window handle, then points each child's MacroControl at this panel. AnswerCallback
 * hands an answer to all six children only when its command reports type version 2; null commands
 * and other versions reach no child.
 */
using System.Drawing;
using System.Windows.Forms;
using ProbitConstants.DALI;
using ProbitConstants.DALI.Constants2;

namespace ProbitBench.Mediator2.Toolbox
{
    #region cMediatorBasic209
    internal class cMediatorBasic209 : ProbitConstants.MacroControl.aMacroControl
    {
        private System.ComponentModel.IContainer components = null;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox cGroupBox1;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox cGroupBox2;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox cGroupBox3;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox cGroupBox4;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox cGroupBox5;
        private ProbitBench.Mediator2.Controls.cMediatorConfigurationControl ConfigurationControl;
        private ProbitBench.Mediator2.Controls.cMediatorArcPowerControl ArcPowerControl;
        /// <summary>
        /// Its box is 448 px tall, ending at y = 450 where the colour configuration box starts in
        /// the same middle column.
        /// </summary>
        private ProbitBench.Mediator2.Controls.cMediatorQueryControlSmall QueryControl;
        private ProbitBench.Mediator2.Controls.cMediator209QueryControl Query209Control;
        private ProbitBench.Mediator2.Controls.cMediator209ColourControl ColourControl209Control;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox cGroupBox6;
        private ProbitBench.Mediator2.Controls.cMediator209ConfigurationControl Configuration209Control;

        public cMediatorBasic209()
        {
            InitializeComponent();

            // vytvoreni handle v konstruktoru
            if (!IsHandleCreated)
            {
                // A failing CreateHandle is ignored, so construction finishes and the wiring below
                // still happens.
                try
                {
                    CreateHandle();
                }
                catch { }
            }

            // Must follow InitializeComponent, which sets every child's MacroControl to null;
            // links assigned before it would be lost.
            this.ArcPowerControl.MacroControl = this;
            this.ConfigurationControl.MacroControl = this;
            this.QueryControl.MacroControl = this;
            this.Configuration209Control.MacroControl = this;
            this.Query209Control.MacroControl = this;
            this.ColourControl209Control.MacroControl = this;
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
            if (null != related_command)
            {
                if (related_command.IsCommandTypeVersion(2))
                {
                    // The cast is backed by the version-2 check above; all six children get the
                    // same result and device type, in this order.
                    this.ArcPowerControl.AnswerCallback(result, related_device_type, (cCommandElement2)related_command);
                    this.ConfigurationControl.AnswerCallback(result, related_device_type, (cCommandElement2)related_command);
                    this.QueryControl.AnswerCallback(result, related_device_type, (cCommandElement2)related_command);
                    this.Configuration209Control.AnswerCallback(result, related_device_type, (cCommandElement2)related_command);
                    this.Query209Control.AnswerCallback(result, related_device_type, (cCommandElement2)related_command);
                    this.ColourControl209Control.AnswerCallback(result, related_device_type, (cCommandElement2)related_command);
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
            // Frees the container only when disposing explicitly; the base call runs either way.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Columns start at x = 2, 422 and 842, each box 416 wide, so the right edge is 1258 within
        /// 1260. Every column ends at 646 inside the 648 height: middle 2 + 448 = 450, then 450 +
        /// 196; right 2 + 280 = 282, then 282 + 364. Each child sits at (6, 18) and is 12 px
        /// narrower and 24 px shorter than its box, e.g. 416×196 gives 404×172.
        /// </summary>
        private void InitializeComponent()
        {
            this.cGroupBox6 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.Configuration209Control = new ProbitBench.Mediator2.Controls.cMediator209ConfigurationControl();
            this.cGroupBox2 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.ColourControl209Control = new ProbitBench.Mediator2.Controls.cMediator209ColourControl();
            this.cGroupBox5 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.Query209Control = new ProbitBench.Mediator2.Controls.cMediator209QueryControl();
            this.cGroupBox4 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.QueryControl = new ProbitBench.Mediator2.Controls.cMediatorQueryControlSmall();
            this.cGroupBox3 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.ConfigurationControl = new ProbitBench.Mediator2.Controls.cMediatorConfigurationControl();
            this.cGroupBox1 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.ArcPowerControl = new ProbitBench.Mediator2.Controls.cMediatorArcPowerControl();
            this.cGroupBox6.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            this.cGroupBox5.SuspendLayout();
            this.cGroupBox4.SuspendLayout();
            this.cGroupBox3.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cGroupBox6
            // 
            this.cGroupBox6.ClipBoxLength = 7;
            this.cGroupBox6.Controls.Add(this.Configuration209Control);
            this.cGroupBox6.FullBoxDrawing = true;
            this.cGroupBox6.Location = new System.Drawing.Point(422, 450);
            this.cGroupBox6.Margin = new System.Windows.Forms.Padding(1);
            this.cGroupBox6.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox6.Name = "cGroupBox6";
            this.cGroupBox6.Padding = new System.Windows.Forms.Padding(4);
            this.cGroupBox6.Size = new System.Drawing.Size(416, 196);
            this.cGroupBox6.TabIndex = 3;
            this.cGroupBox6.TabStop = false;
            this.cGroupBox6.Text = "Configuration Colour / DT8 / 209";
            this.cGroupBox6.TitleMiddlePosition = false;
            this.cGroupBox6.TitleVerticalOffset = 2;
            // 
            // Configuration209Control
            // 
            this.Configuration209Control.Location = new System.Drawing.Point(6, 18);
            this.Configuration209Control.MacroControl = null;
            this.Configuration209Control.Margin = new System.Windows.Forms.Padding(2);
            this.Configuration209Control.Name = "Configuration209Control";
            this.Configuration209Control.Size = new System.Drawing.Size(404, 172);
            this.Configuration209Control.TabIndex = 0;
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.ClipBoxLength = 7;
            this.cGroupBox2.Controls.Add(this.ColourControl209Control);
            this.cGroupBox2.FullBoxDrawing = true;
            this.cGroupBox2.Location = new System.Drawing.Point(842, 282);
            this.cGroupBox2.Margin = new System.Windows.Forms.Padding(1);
            this.cGroupBox2.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.cGroupBox2.Size = new System.Drawing.Size(416, 364);
            this.cGroupBox2.TabIndex = 5;
            this.cGroupBox2.TabStop = false;
            this.cGroupBox2.Text = "Colour Control / DT8 / 209";
            this.cGroupBox2.TitleMiddlePosition = false;
            this.cGroupBox2.TitleVerticalOffset = 2;
            // 
            // ColourControl209Control
            // 
            this.ColourControl209Control.Location = new System.Drawing.Point(6, 18);
            this.ColourControl209Control.MacroControl = null;
            this.ColourControl209Control.Margin = new System.Windows.Forms.Padding(2);
            this.ColourControl209Control.Name = "ColourControl209Control";
            this.ColourControl209Control.Size = new System.Drawing.Size(404, 340);
            this.ColourControl209Control.TabIndex = 0;
            // 
            // cGroupBox5
            // 
            this.cGroupBox5.ClipBoxLength = 7;
            this.cGroupBox5.Controls.Add(this.Query209Control);
            this.cGroupBox5.FullBoxDrawing = true;
            this.cGroupBox5.Location = new System.Drawing.Point(842, 2);
            this.cGroupBox5.Margin = new System.Windows.Forms.Padding(1);
            this.cGroupBox5.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox5.Name = "cGroupBox5";
            this.cGroupBox5.Padding = new System.Windows.Forms.Padding(4);
            this.cGroupBox5.Size = new System.Drawing.Size(416, 280);
            this.cGroupBox5.TabIndex = 4;
            this.cGroupBox5.TabStop = false;
            this.cGroupBox5.Text = "Query Colour / DT8 / 209";
            this.cGroupBox5.TitleMiddlePosition = false;
            this.cGroupBox5.TitleVerticalOffset = 2;
            // 
            // Query209Control
            // 
            this.Query209Control.Location = new System.Drawing.Point(6, 18);
            this.Query209Control.MacroControl = null;
            this.Query209Control.Margin = new System.Windows.Forms.Padding(2);
            this.Query209Control.Name = "Query209Control";
            this.Query209Control.Size = new System.Drawing.Size(404, 256);
            this.Query209Control.TabIndex = 0;
            // 
            // cGroupBox4
            // 
            this.cGroupBox4.ClipBoxLength = 7;
            this.cGroupBox4.Controls.Add(this.QueryControl);
            this.cGroupBox4.FullBoxDrawing = true;
            this.cGroupBox4.Location = new System.Drawing.Point(422, 2);
            this.cGroupBox4.Margin = new System.Windows.Forms.Padding(1);
            this.cGroupBox4.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox4.Name = "cGroupBox4";
            this.cGroupBox4.Padding = new System.Windows.Forms.Padding(4);
            this.cGroupBox4.Size = new System.Drawing.Size(416, 448);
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
            this.QueryControl.Size = new System.Drawing.Size(404, 424);
            this.QueryControl.TabIndex = 0;
            // 
            // cGroupBox3
            // 
            this.cGroupBox3.ClipBoxLength = 7;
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
            this.cGroupBox1.ClipBoxLength = 7;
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
            // cMediatorBasic209
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cGroupBox6);
            this.Controls.Add(this.cGroupBox2);
            this.Controls.Add(this.cGroupBox5);
            this.Controls.Add(this.cGroupBox4);
            this.Controls.Add(this.cGroupBox3);
            this.Controls.Add(this.cGroupBox1);
            this.MinimumSize = new System.Drawing.Size(1260, 648);
            this.Name = "cMediatorBasic209";
            this.Size = new System.Drawing.Size(1260, 648);
            this.Title = "Basic Colour / DT8 / 209";
            this.cGroupBox6.ResumeLayout(false);
            this.cGroupBox2.ResumeLayout(false);
            this.cGroupBox5.ResumeLayout(false);
            this.cGroupBox4.ResumeLayout(false);
            this.cGroupBox3.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
    #endregion
}
