/*
 * Dialog window hosting a single Arc_Power_Commands control at its origin. Both the control and
 * the form auto-size with GrowAndShrink, so the window follows the control's size rather than the
 * designer ClientSize.
 */
namespace Mediator
{
    using Mediator.IEC_62386_102___Control_Gear.Arc_Power_Commands;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Form_Arc_power_Commands : Form
    {
        private IContainer components;
        private Arc_Power_Commands arc_Power_Commands1;

        public Form_Arc_power_Commands()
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
            this.arc_Power_Commands1 = new Arc_Power_Commands();
            base.SuspendLayout();
            this.arc_Power_Commands1.AutoSize = true;
            this.arc_Power_Commands1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.arc_Power_Commands1.Location = new Point(0, 0);
            this.arc_Power_Commands1.Margin = new Padding(0);
            this.arc_Power_Commands1.Name = "arc_Power_Commands1";
            this.arc_Power_Commands1.Size = new Size(0x148, 0x16d);
            this.arc_Power_Commands1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            base.ClientSize = new Size(0x149, 0x184);
            base.Controls.Add(this.arc_Power_Commands1);
            this.MaximizeBox = false;
            base.Name = "Form_Arc_power_Commands";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Arc Power Control Commands";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
