using SkinDesign.PelvoLia.Panel;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace ProbitBench.Mediator2
{
    partial class cMediatorMacro : IDisposable
    {
        #region IDisposable Support
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer Generated Code
        private IContainer components = null;

        private void InitializeComponent()
        {
            this.MacroControlSelectBox = new System.Windows.Forms.ComboBox();
            this.MacroControlPanel = new SkinDesign.PelvoLia.Panel.cPanel();
            this.SuspendLayout();
            // 
            // MacroControlSelectBox
            // 
            this.MacroControlSelectBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.MacroControlSelectBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MacroControlSelectBox.FormattingEnabled = true;
            this.MacroControlSelectBox.Location = new System.Drawing.Point(3, 3);
            this.MacroControlSelectBox.Name = "MacroControlSelectBox";
            this.MacroControlSelectBox.Size = new System.Drawing.Size(314, 21);
            this.MacroControlSelectBox.TabIndex = 0;
            this.MacroControlSelectBox.SelectedIndexChanged += new System.EventHandler(this.MacroControlSelectBox_SelectedIndexChanged);
            // 
            // MacroControlPanel
            // 
            this.MacroControlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.MacroControlPanel.BackColor = System.Drawing.Color.Transparent;
            this.MacroControlPanel.Location = new System.Drawing.Point(3, 30);
            this.MacroControlPanel.Name = "MacroControlPanel";
            this.MacroControlPanel.Size = new System.Drawing.Size(314, 207);
            this.MacroControlPanel.TabIndex = 1;
            // 
            // cMediatorMacro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MacroControlPanel);
            this.Controls.Add(this.MacroControlSelectBox);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(cMediatorMacro.MINIMUM_HEIGHT, 240);
            this.Name = "cMediatorMacro";
            this.Size = new System.Drawing.Size(cMediatorMacro.MINIMUM_HEIGHT, 240);
            this.ResumeLayout(false);

        }
        #endregion
        
        private ComboBox MacroControlSelectBox;
        private cPanel MacroControlPanel;
    }
}
