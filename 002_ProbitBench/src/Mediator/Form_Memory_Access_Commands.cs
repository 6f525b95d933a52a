/*
 * Dialog window hosting one Memory_Access_Commands control at its origin, sized to fit it through
 * GrowAndShrink auto-sizing. The control is private, so outside code works with the form only as a
 * whole window.
 */
namespace Mediator
{
    using Mediator.IEC_62386_102___Control_Gear.Memory_Access_Commands;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Form_Memory_Access_Commands : Form
    {
        private IContainer components;
        private Memory_Access_Commands memory_Access_Commands1;

        public Form_Memory_Access_Commands()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.memory_Access_Commands1 = new Memory_Access_Commands();
            base.SuspendLayout();
            this.memory_Access_Commands1.AutoSize = true;
            this.memory_Access_Commands1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.memory_Access_Commands1.Location = new Point(0, 0);
            this.memory_Access_Commands1.Margin = new Padding(0);
            this.memory_Access_Commands1.Name = "memory_Access_Commands1";
            this.memory_Access_Commands1.Size = new Size(786, 370);
            this.memory_Access_Commands1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            base.ClientSize = new Size(867, 0x18f);
            base.Controls.Add(this.memory_Access_Commands1);
            this.MaximizeBox = false;
            base.Name = "Form_Memory_Access_Commands";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Memory Access Commands";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
