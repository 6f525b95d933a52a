namespace Mediator.IEC_62386_102___Control_Gear.Special_Commands
{
    partial class Special_Commands
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.cCollapsablePanel_Addressing = new PelvoLia.CollapsablePanel.cCollapsablePanel();
            this.addressing_Commands1 = new Mediator.IEC_62386_102___Control_Gear.Special_Commands.Addressing_Commands.Addressing_Commands();
            this.cCollapsablePanel_DTR = new PelvoLia.CollapsablePanel.cCollapsablePanel();
            this.dtr1 = new Mediator.IEC_62386_102___Control_Gear.Special_Commands.DTR.DTR();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cCollapsablePanel_Addressing
            // 
            this.cCollapsablePanel_Addressing.BackColor = System.Drawing.Color.Transparent;
            this.cCollapsablePanel_Addressing.Collapsed = false;
            this.cCollapsablePanel_Addressing.CollapseEnable = true;
            this.cCollapsablePanel_Addressing.Content = this.addressing_Commands1;
            this.cCollapsablePanel_Addressing.DrawContentBackgroundEnable = false;
            this.cCollapsablePanel_Addressing.Location = new System.Drawing.Point(3, 148);
            this.cCollapsablePanel_Addressing.MinimumSize = new System.Drawing.Size(0, 18);
            this.cCollapsablePanel_Addressing.Name = "cCollapsablePanel_Addressing";
            this.cCollapsablePanel_Addressing.PanelOffset = 0;
            this.cCollapsablePanel_Addressing.Size = new System.Drawing.Size(249, 368);
            this.cCollapsablePanel_Addressing.TabIndex = 0;
            this.cCollapsablePanel_Addressing.TitleText = "Addressing Commands";
            // 
            // addressing_Commands1
            // 
            this.addressing_Commands1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addressing_Commands1.Location = new System.Drawing.Point(0, 0);
            this.addressing_Commands1.Name = "addressing_Commands1";
            this.addressing_Commands1.TabIndex = 3;
            // 
            // cCollapsablePanel_DTR
            // 
            this.cCollapsablePanel_DTR.BackColor = System.Drawing.Color.Transparent;
            this.cCollapsablePanel_DTR.Collapsed = false;
            this.cCollapsablePanel_DTR.CollapseEnable = true;
            this.cCollapsablePanel_DTR.Content = this.dtr1;
            this.cCollapsablePanel_DTR.DrawContentBackgroundEnable = false;
            this.cCollapsablePanel_DTR.Location = new System.Drawing.Point(3, 3);
            this.cCollapsablePanel_DTR.MinimumSize = new System.Drawing.Size(0, 18);
            this.cCollapsablePanel_DTR.Name = "cCollapsablePanel_DTR";
            this.cCollapsablePanel_DTR.PanelOffset = 0;
            this.cCollapsablePanel_DTR.Size = new System.Drawing.Size(249, 139);
            this.cCollapsablePanel_DTR.TabIndex = 1;
            this.cCollapsablePanel_DTR.TitleText = "DTR";
            // 
            // dtr1
            // 
            this.dtr1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtr1.Location = new System.Drawing.Point(0, 0);
            this.dtr1.Name = "dtr1";
            this.dtr1.TabIndex = 2;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.cCollapsablePanel_DTR);
            this.flowLayoutPanel1.Controls.Add(this.cCollapsablePanel_Addressing);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(255, 519);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // Special_Commands
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.flowLayoutPanel1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Special_Commands";
            this.Size = new System.Drawing.Size(255, 519);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PelvoLia.CollapsablePanel.cCollapsablePanel cCollapsablePanel_Addressing;
        private PelvoLia.CollapsablePanel.cCollapsablePanel cCollapsablePanel_DTR;
        private DTR.DTR dtr1;
        private Addressing_Commands.Addressing_Commands addressing_Commands1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
