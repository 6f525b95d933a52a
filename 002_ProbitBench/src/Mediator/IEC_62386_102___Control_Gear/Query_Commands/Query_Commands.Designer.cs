namespace Mediator.IEC_62386_102___Control_Gear.Query_Commands
{
    partial class Query_Commands
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cCollapsablePanel_Status = new PelvoLia.CollapsablePanel.cCollapsablePanel();
            this.status1 = new Mediator.IEC_62386_102___Control_Gear.Query_Commands.Status.Status();
            this.cCollapsablePanel_Configuration = new PelvoLia.CollapsablePanel.cCollapsablePanel();
            this.configuration1 = new Mediator.IEC_62386_102___Control_Gear.Query_Commands.Configuration.Configuration();
            this.cCollapsablePanel_Groups = new PelvoLia.CollapsablePanel.cCollapsablePanel();
            this.groups1 = new Mediator.IEC_62386_102___Control_Gear.Query_Commands.Groups.Groups();
            this.cCollapsablePanel_Scenes = new PelvoLia.CollapsablePanel.cCollapsablePanel();
            this.scenes1 = new Mediator.IEC_62386_102___Control_Gear.Query_Commands.Scenes.Scenes();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.cCollapsablePanel_Status);
            this.flowLayoutPanel1.Controls.Add(this.cCollapsablePanel_Configuration);
            this.flowLayoutPanel1.Controls.Add(this.cCollapsablePanel_Groups);
            this.flowLayoutPanel1.Controls.Add(this.cCollapsablePanel_Scenes);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(358, 676);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // cCollapsablePanel_Status
            // 
            this.cCollapsablePanel_Status.BackColor = System.Drawing.Color.Transparent;
            this.cCollapsablePanel_Status.Collapsed = false;
            this.cCollapsablePanel_Status.CollapseEnable = true;
            this.cCollapsablePanel_Status.Content = this.status1;
            this.cCollapsablePanel_Status.DrawContentBackgroundEnable = false;
            this.cCollapsablePanel_Status.Location = new System.Drawing.Point(3, 3);
            this.cCollapsablePanel_Status.MinimumSize = new System.Drawing.Size(0, 18);
            this.cCollapsablePanel_Status.Name = "cCollapsablePanel_Status";
            this.cCollapsablePanel_Status.PanelOffset = 0;
            this.cCollapsablePanel_Status.Size = new System.Drawing.Size(352, 191);
            this.cCollapsablePanel_Status.TabIndex = 0;
            this.cCollapsablePanel_Status.TitleText = "Query Status";
            // 
            // status1
            // 
            this.status1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.status1.Location = new System.Drawing.Point(0, 0);
            this.status1.Name = "status1";
            this.status1.TabIndex = 4;
            // 
            // cCollapsablePanel_Configuration
            // 
            this.cCollapsablePanel_Configuration.BackColor = System.Drawing.Color.Transparent;
            this.cCollapsablePanel_Configuration.Collapsed = false;
            this.cCollapsablePanel_Configuration.CollapseEnable = true;
            this.cCollapsablePanel_Configuration.Content = this.configuration1;
            this.cCollapsablePanel_Configuration.DrawContentBackgroundEnable = false;
            this.cCollapsablePanel_Configuration.Location = new System.Drawing.Point(3, 200);
            this.cCollapsablePanel_Configuration.MinimumSize = new System.Drawing.Size(0, 18);
            this.cCollapsablePanel_Configuration.Name = "cCollapsablePanel_Configuration";
            this.cCollapsablePanel_Configuration.PanelOffset = 0;
            this.cCollapsablePanel_Configuration.Size = new System.Drawing.Size(352, 247);
            this.cCollapsablePanel_Configuration.TabIndex = 1;
            this.cCollapsablePanel_Configuration.TitleText = "Query Configuration";
            // 
            // configuration1
            // 
            this.configuration1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.configuration1.Location = new System.Drawing.Point(0, 0);
            this.configuration1.Name = "configuration1";
            this.configuration1.TabIndex = 5;
            // 
            // cCollapsablePanel_Groups
            // 
            this.cCollapsablePanel_Groups.BackColor = System.Drawing.Color.Transparent;
            this.cCollapsablePanel_Groups.Collapsed = false;
            this.cCollapsablePanel_Groups.CollapseEnable = true;
            this.cCollapsablePanel_Groups.Content = this.groups1;
            this.cCollapsablePanel_Groups.DrawContentBackgroundEnable = false;
            this.cCollapsablePanel_Groups.Location = new System.Drawing.Point(3, 453);
            this.cCollapsablePanel_Groups.MinimumSize = new System.Drawing.Size(0, 18);
            this.cCollapsablePanel_Groups.Name = "cCollapsablePanel_Groups";
            this.cCollapsablePanel_Groups.PanelOffset = 0;
            this.cCollapsablePanel_Groups.Size = new System.Drawing.Size(352, 79);
            this.cCollapsablePanel_Groups.TabIndex = 3;
            this.cCollapsablePanel_Groups.TitleText = "Query Groups";
            // 
            // groups1
            // 
            this.groups1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groups1.Location = new System.Drawing.Point(0, 0);
            this.groups1.Name = "groups1";
            this.groups1.TabIndex = 6;
            // 
            // cCollapsablePanel_Scenes
            // 
            this.cCollapsablePanel_Scenes.BackColor = System.Drawing.Color.Transparent;
            this.cCollapsablePanel_Scenes.Collapsed = false;
            this.cCollapsablePanel_Scenes.CollapseEnable = true;
            this.cCollapsablePanel_Scenes.Content = this.scenes1;
            this.cCollapsablePanel_Scenes.DrawContentBackgroundEnable = false;
            this.cCollapsablePanel_Scenes.Location = new System.Drawing.Point(3, 538);
            this.cCollapsablePanel_Scenes.MinimumSize = new System.Drawing.Size(0, 18);
            this.cCollapsablePanel_Scenes.Name = "cCollapsablePanel_Scenes";
            this.cCollapsablePanel_Scenes.PanelOffset = 0;
            this.cCollapsablePanel_Scenes.Size = new System.Drawing.Size(352, 135);
            this.cCollapsablePanel_Scenes.TabIndex = 2;
            this.cCollapsablePanel_Scenes.TitleText = "Query Scenes";
            // 
            // scenes1
            // 
            this.scenes1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scenes1.Location = new System.Drawing.Point(0, 0);
            this.scenes1.Name = "scenes1";
            this.scenes1.TabIndex = 7;
            // 
            // Query_Commands
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.flowLayoutPanel1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Query_Commands";
            this.Size = new System.Drawing.Size(358, 676);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PelvoLia.CollapsablePanel.cCollapsablePanel cCollapsablePanel_Status;
        private PelvoLia.CollapsablePanel.cCollapsablePanel cCollapsablePanel_Configuration;
        private PelvoLia.CollapsablePanel.cCollapsablePanel cCollapsablePanel_Scenes;
        private PelvoLia.CollapsablePanel.cCollapsablePanel cCollapsablePanel_Groups;
        private Status.Status status1;
        private Configuration.Configuration configuration1;
        private Groups.Groups groups1;
        private Scenes.Scenes scenes1;

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
