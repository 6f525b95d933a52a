/*
 * Builds a fixed row of three read pages, each shown through the Content of its own collapsible
 * panel and docked to fill it. The control and its flow panel are both set to grow and shrink to
 * their content, so the 786 by 325 sizes set here are only starting values that layout can change.
 * The total width 786 is the last panel's x of 527 plus its 256 width plus a 3 pixel margin.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Mediator.IEC_62386_102___Control_Gear.Memory_Access_Commands
{
    /// <summary>
    /// Hosts the Generic, Bank 0 and Bank 1 read pages, each wrapped in a collapsible panel and
    /// placed side by side by a left-to-right flow panel.
    /// </summary>
    public class Memory_Access_Commands : UserControl
    {
        #region Ctor-Dtor
        public Memory_Access_Commands()
        {
            // All child controls and the page fields stay null until this call has created and
            // wired them.
            InitializeComponent();
        }

        public void Init()
        {
        }

        public void Uninit()
        {
        }
        #endregion

        #region Settings
        public void LoadDefaultSetting()
        {
        }

        public void LoadSetting(string file)
        {
        }

        public void StoreSetting(string file)
        {
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Each panel field pairs with one page field below, and the panel is linked to that page
        /// through its Content property.
        /// </summary>
        private PelvoLia.CollapsablePanel.cCollapsablePanel cCollapsablePanel_Bank0;
        private PelvoLia.CollapsablePanel.cCollapsablePanel cCollapsablePanel_Bank1;
        private PelvoLia.CollapsablePanel.cCollapsablePanel cCollapsablePanel_Generic;
        private IEC_62386_102___Control_Gear.Memory_Access_Commands.Read_Memory.Bank_0.Bank_0 Bank0;
        private IEC_62386_102___Control_Gear.Memory_Access_Commands.Read_Memory.Bank_1.Bank_1 Bank1;
        private IEC_62386_102___Control_Gear.Memory_Access_Commands.Read_Memory.Generic.Generic Generic;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

        /// <summary>
        /// Disposes the components container when one exists, then lets the base class dispose the
        /// child controls it holds.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Panels are 256 wide at x = 3, 265 and 527; each takes the height of its page.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cCollapsablePanel_Generic = new PelvoLia.CollapsablePanel.cCollapsablePanel();
            this.Generic = new Mediator.IEC_62386_102___Control_Gear.Memory_Access_Commands.Read_Memory.Generic.Generic();
            this.cCollapsablePanel_Bank0 = new PelvoLia.CollapsablePanel.cCollapsablePanel();
            this.Bank0 = new Mediator.IEC_62386_102___Control_Gear.Memory_Access_Commands.Read_Memory.Bank_0.Bank_0();
            this.cCollapsablePanel_Bank1 = new PelvoLia.CollapsablePanel.cCollapsablePanel();
            this.Bank1 = new Mediator.IEC_62386_102___Control_Gear.Memory_Access_Commands.Read_Memory.Bank_1.Bank_1();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.cCollapsablePanel_Generic);
            this.flowLayoutPanel1.Controls.Add(this.cCollapsablePanel_Bank0);
            this.flowLayoutPanel1.Controls.Add(this.cCollapsablePanel_Bank1);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(786, 325);
            this.flowLayoutPanel1.TabIndex = 8;
            // 
            // cCollapsablePanel_Generic
            // 
            this.cCollapsablePanel_Generic.BackColor = System.Drawing.Color.Transparent;
            this.cCollapsablePanel_Generic.Collapsed = false;
            this.cCollapsablePanel_Generic.CollapseEnable = true;
            this.cCollapsablePanel_Generic.Content = Generic;
            this.cCollapsablePanel_Generic.DrawContentBackgroundEnable = false;
            this.cCollapsablePanel_Generic.Location = new System.Drawing.Point(3, 3);
            this.cCollapsablePanel_Generic.MinimumSize = new System.Drawing.Size(0, 18);
            this.cCollapsablePanel_Generic.Name = "cCollapsablePanel_Generic";
            this.cCollapsablePanel_Generic.PanelOffset = 0;
            this.cCollapsablePanel_Generic.Size = new System.Drawing.Size(256, 319);
            this.cCollapsablePanel_Generic.TabIndex = 7;
            this.cCollapsablePanel_Generic.TitleText = "Generic";
            // 
            // Generic
            // 
            this.Generic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Generic.Location = new System.Drawing.Point(0, 0);
            this.Generic.Name = "Generic";
            this.Generic.TabIndex = 8;

            //
            // cCollapsablePanel_Bank0
            //
            this.cCollapsablePanel_Bank0.BackColor = System.Drawing.Color.Transparent;
            this.cCollapsablePanel_Bank0.Collapsed = false;
            this.cCollapsablePanel_Bank0.CollapseEnable = true;
            this.cCollapsablePanel_Bank0.Content = Bank0;
            this.cCollapsablePanel_Bank0.DrawContentBackgroundEnable = false;
            this.cCollapsablePanel_Bank0.Location = new System.Drawing.Point(265, 3);
            this.cCollapsablePanel_Bank0.MinimumSize = new System.Drawing.Size(0, 18);
            this.cCollapsablePanel_Bank0.Name = "cCollapsablePanel_Bank0";
            this.cCollapsablePanel_Bank0.PanelOffset = 0;
            this.cCollapsablePanel_Bank0.Size = new System.Drawing.Size(256, 319);
            this.cCollapsablePanel_Bank0.TabIndex = 5;
            this.cCollapsablePanel_Bank0.TitleText = "Bank 0";
            // 
            // Bank0
            // 
            this.Bank0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bank0.Location = new System.Drawing.Point(0, 0);
            this.Bank0.Name = "Bank0";
            this.Bank0.TabIndex = 8;
            // 
            // cCollapsablePanel_Bank1
            // 
            this.cCollapsablePanel_Bank1.BackColor = System.Drawing.Color.Transparent;
            this.cCollapsablePanel_Bank1.Collapsed = false;
            this.cCollapsablePanel_Bank1.CollapseEnable = true;
            this.cCollapsablePanel_Bank1.Content = Bank1;
            this.cCollapsablePanel_Bank1.DrawContentBackgroundEnable = false;
            this.cCollapsablePanel_Bank1.Location = new System.Drawing.Point(527, 3);
            this.cCollapsablePanel_Bank1.MinimumSize = new System.Drawing.Size(0, 18);
            this.cCollapsablePanel_Bank1.Name = "cCollapsablePanel_Bank1";
            this.cCollapsablePanel_Bank1.PanelOffset = 0;
            this.cCollapsablePanel_Bank1.TabIndex = 6;
            this.cCollapsablePanel_Bank1.Size = new System.Drawing.Size(256, 319);
            this.cCollapsablePanel_Bank1.TitleText = "Bank 1";
            // 
            // Bank1
            // 
            this.Bank1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bank1.Location = new System.Drawing.Point(0, 0);
            this.Bank1.Name = "Bank1";
            this.Bank1.TabIndex = 9;
            // 
            // Memory_Access_Commands
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.flowLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "Memory_Access_Commands";
            this.Size = new System.Drawing.Size(786, 325);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
