namespace Mediator.IEC_62386_102___Control_Gear.Arc_Power_Commands
{
    partial class Arc_Power_Commands
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cCollapsablePanel_DirectArcPower = new PelvoLia.CollapsablePanel.cCollapsablePanel();
            this.direct_Arc_Power_Control1 = new Mediator.IEC_62386_102___Control_Gear.Arc_Power_Commands.Direct_Arc_Power_Control.Direct_Arc_Power_Control();
            this.cCollapsablePanel_IndirectArcPower = new PelvoLia.CollapsablePanel.cCollapsablePanel();
            this.indirect_Arc_Power_Control1 = new Mediator.IEC_62386_102___Control_Gear.Arc_Power_Commands.Indirect_Arc_Power_Control.Indirect_Arc_Power_Control();
            this.cCollapsablePanel_GotoScene = new PelvoLia.CollapsablePanel.cCollapsablePanel();
            this.GotoScene = new Mediator.IEC_62386_102___Control_Gear.Arc_Power_Commands.Scenes.Scenes();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.cCollapsablePanel_DirectArcPower);
            this.flowLayoutPanel1.Controls.Add(this.cCollapsablePanel_IndirectArcPower);
            this.flowLayoutPanel1.Controls.Add(this.cCollapsablePanel_GotoScene);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(322, 359);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // cCollapsablePanel_DirectArcPower
            // 
            this.cCollapsablePanel_DirectArcPower.BackColor = System.Drawing.Color.Transparent;
            this.cCollapsablePanel_DirectArcPower.Collapsed = false;
            this.cCollapsablePanel_DirectArcPower.CollapseEnable = true;
            this.cCollapsablePanel_DirectArcPower.Content = this.direct_Arc_Power_Control1;
            this.cCollapsablePanel_DirectArcPower.DrawContentBackgroundEnable = false;
            this.cCollapsablePanel_DirectArcPower.Location = new System.Drawing.Point(3, 3);
            this.cCollapsablePanel_DirectArcPower.MinimumSize = new System.Drawing.Size(0, 18);
            this.cCollapsablePanel_DirectArcPower.Name = "cCollapsablePanel_DirectArcPower";
            this.cCollapsablePanel_DirectArcPower.PanelOffset = 0;
            this.cCollapsablePanel_DirectArcPower.Size = new System.Drawing.Size(316, 80);
            this.cCollapsablePanel_DirectArcPower.TabIndex = 0;
            this.cCollapsablePanel_DirectArcPower.TitleText = "Direct Arc Power Control";
            // 
            // direct_Arc_Power_Control1
            // 
            this.direct_Arc_Power_Control1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.direct_Arc_Power_Control1.Location = new System.Drawing.Point(0, 0);
            this.direct_Arc_Power_Control1.Name = "direct_Arc_Power_Control1";
            this.direct_Arc_Power_Control1.TabIndex = 3;
            // 
            // cCollapsablePanel_IndirectArcPower
            // 
            this.cCollapsablePanel_IndirectArcPower.BackColor = System.Drawing.Color.Transparent;
            this.cCollapsablePanel_IndirectArcPower.Collapsed = false;
            this.cCollapsablePanel_IndirectArcPower.CollapseEnable = true;
            this.cCollapsablePanel_IndirectArcPower.Content = this.indirect_Arc_Power_Control1;
            this.cCollapsablePanel_IndirectArcPower.DrawContentBackgroundEnable = false;
            this.cCollapsablePanel_IndirectArcPower.Location = new System.Drawing.Point(3, 89);
            this.cCollapsablePanel_IndirectArcPower.MinimumSize = new System.Drawing.Size(0, 18);
            this.cCollapsablePanel_IndirectArcPower.Name = "cCollapsablePanel_IndirectArcPower";
            this.cCollapsablePanel_IndirectArcPower.PanelOffset = 0;
            this.cCollapsablePanel_IndirectArcPower.Size = new System.Drawing.Size(316, 162);
            this.cCollapsablePanel_IndirectArcPower.TabIndex = 1;
            this.cCollapsablePanel_IndirectArcPower.TitleText = "Indirect Arc Power Control";
            // 
            // indirect_Arc_Power_Control1
            // 
            this.indirect_Arc_Power_Control1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indirect_Arc_Power_Control1.Location = new System.Drawing.Point(0, 0);
            this.indirect_Arc_Power_Control1.Name = "indirect_Arc_Power_Control1";
            this.indirect_Arc_Power_Control1.TabIndex = 4;
            // 
            // cCollapsablePanel_GotoScene
            // 
            this.cCollapsablePanel_GotoScene.BackColor = System.Drawing.Color.Transparent;
            this.cCollapsablePanel_GotoScene.Collapsed = false;
            this.cCollapsablePanel_GotoScene.CollapseEnable = true;
            this.cCollapsablePanel_GotoScene.Content = this.GotoScene;
            this.cCollapsablePanel_GotoScene.DrawContentBackgroundEnable = false;
            this.cCollapsablePanel_GotoScene.Location = new System.Drawing.Point(3, 257);
            this.cCollapsablePanel_GotoScene.MinimumSize = new System.Drawing.Size(0, 18);
            this.cCollapsablePanel_GotoScene.Name = "cCollapsablePanel_GotoScene";
            this.cCollapsablePanel_GotoScene.PanelOffset = 0;
            this.cCollapsablePanel_GotoScene.Size = new System.Drawing.Size(316, 99);
            this.cCollapsablePanel_GotoScene.TabIndex = 2;
            this.cCollapsablePanel_GotoScene.TitleText = "Go To Scene";
            // 
            // GotoScene
            // 
            this.GotoScene.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GotoScene.Location = new System.Drawing.Point(0, 0);
            this.GotoScene.Name = "GotoScene";
            this.GotoScene.TabIndex = 5;
            // 
            // Arc_Power_Commands
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.flowLayoutPanel1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "Arc_Power_Commands";
            this.Size = new System.Drawing.Size(322, 359);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PelvoLia.CollapsablePanel.cCollapsablePanel cCollapsablePanel_DirectArcPower;
        public Direct_Arc_Power_Control.Direct_Arc_Power_Control direct_Arc_Power_Control1;
        private PelvoLia.CollapsablePanel.cCollapsablePanel cCollapsablePanel_IndirectArcPower;
        public Indirect_Arc_Power_Control.Indirect_Arc_Power_Control indirect_Arc_Power_Control1;
        private PelvoLia.CollapsablePanel.cCollapsablePanel cCollapsablePanel_GotoScene;
        public Scenes.Scenes GotoScene;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

    }
}
