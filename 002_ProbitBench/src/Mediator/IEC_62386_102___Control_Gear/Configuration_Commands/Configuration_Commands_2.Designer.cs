namespace Mediator.IEC_62386_102___Control_Gear.Configuration_Commands
{
    partial class Configuration_Commands_2 : global::System.Windows.Forms.UserControl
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
            this.cCollapsablePanel_General2 = new global::PelvoLia.CollapsablePanel.cCollapsablePanel();
            this.general2 = new IEC_62386_102___Control_Gear.Configuration_Commands.General.General2();
            this.cCollapsablePanel_Groups2 = new global::PelvoLia.CollapsablePanel.cCollapsablePanel();
            this.groups2 = new IEC_62386_102___Control_Gear.Configuration_Commands.Groups.Groups2();
            this.cCollapsablePanel_Scenes2 = new global::PelvoLia.CollapsablePanel.cCollapsablePanel();
            this.scenes2 = new IEC_62386_102___Control_Gear.Configuration_Commands.Scenes.Scenes2();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.cCollapsablePanel_General2);
            this.flowLayoutPanel1.Controls.Add(this.cCollapsablePanel_Groups2);
            this.flowLayoutPanel1.Controls.Add(this.cCollapsablePanel_Scenes2);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(374, 644);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // cCollapsablePanel_General2
            // 
            this.cCollapsablePanel_General2.BackColor = System.Drawing.Color.Transparent;
            this.cCollapsablePanel_General2.Collapsed = false;
            this.cCollapsablePanel_General2.CollapseEnable = true;
            this.cCollapsablePanel_General2.Content = this.general2;
            this.cCollapsablePanel_General2.DrawContentBackgroundEnable = false;
            this.cCollapsablePanel_General2.Location = new System.Drawing.Point(3, 3);
            this.cCollapsablePanel_General2.MinimumSize = new System.Drawing.Size(0, 18);
            this.cCollapsablePanel_General2.Name = "cCollapsablePanel_General2";
            this.cCollapsablePanel_General2.PanelOffset = 0;
            this.cCollapsablePanel_General2.Size = new System.Drawing.Size(368, 163);
            this.cCollapsablePanel_General2.TabIndex = 0;
            this.cCollapsablePanel_General2.TitleText = "Store the DTR as";
            // 
            // general2
            // 
            this.general2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.general2.Location = new System.Drawing.Point(0, 0);
            this.general2.Name = "general2";
            this.general2.TabIndex = 1;
            // 
            // cCollapsablePanel_Groups2
            // 
            this.cCollapsablePanel_Groups2.BackColor = System.Drawing.Color.Transparent;
            this.cCollapsablePanel_Groups2.Collapsed = false;
            this.cCollapsablePanel_Groups2.CollapseEnable = true;
            this.cCollapsablePanel_Groups2.Content = this.groups2;
            this.cCollapsablePanel_Groups2.DrawContentBackgroundEnable = false;
            this.cCollapsablePanel_Groups2.Location = new System.Drawing.Point(3, 172);
            this.cCollapsablePanel_Groups2.MinimumSize = new System.Drawing.Size(0, 18);
            this.cCollapsablePanel_Groups2.Name = "cCollapsablePanel_Groups2";
            this.cCollapsablePanel_Groups2.PanelOffset = 0;
            this.cCollapsablePanel_Groups2.Size = new System.Drawing.Size(368, 222);
            this.cCollapsablePanel_Groups2.TabIndex = 1;
            this.cCollapsablePanel_Groups2.TitleText = "Add to Group / Remove from Group";
            // 
            // groups2
            // 
            this.groups2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groups2.Location = new System.Drawing.Point(0, 0);
            this.groups2.Name = "groups2";
            this.groups2.TabIndex = 2;
            // 
            // cCollapsablePanel_Scenes2
            // 
            this.cCollapsablePanel_Scenes2.BackColor = System.Drawing.Color.Transparent;
            this.cCollapsablePanel_Scenes2.Collapsed = false;
            this.cCollapsablePanel_Scenes2.CollapseEnable = true;
            this.cCollapsablePanel_Scenes2.Content = this.scenes2;
            this.cCollapsablePanel_Scenes2.DrawContentBackgroundEnable = false;
            this.cCollapsablePanel_Scenes2.Location = new System.Drawing.Point(3, 400);
            this.cCollapsablePanel_Scenes2.MinimumSize = new System.Drawing.Size(0, 18);
            this.cCollapsablePanel_Scenes2.Name = "cCollapsablePanel_Scenes2";
            this.cCollapsablePanel_Scenes2.PanelOffset = 0;
            this.cCollapsablePanel_Scenes2.Size = new System.Drawing.Size(368, 241);
            this.cCollapsablePanel_Scenes2.TabIndex = 2;
            this.cCollapsablePanel_Scenes2.TitleText = "Store the DTR as Scene / Remove from Scene";
            // 
            // scenes2
            // 
            this.scenes2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scenes2.Location = new System.Drawing.Point(0, 0);
            this.scenes2.Name = "scenes2";
            this.scenes2.TabIndex = 3;
            // 
            // Configuration_Commands_2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.flowLayoutPanel1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Configuration_Commands_2";
            this.Size = new System.Drawing.Size(374, 644);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PelvoLia.CollapsablePanel.cCollapsablePanel cCollapsablePanel_General2;
        private General.General2 general2;
        private PelvoLia.CollapsablePanel.cCollapsablePanel cCollapsablePanel_Groups2;
        private Groups.Groups2 groups2;
        private PelvoLia.CollapsablePanel.cCollapsablePanel cCollapsablePanel_Scenes2;
        private Scenes.Scenes2 scenes2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

    }
}
