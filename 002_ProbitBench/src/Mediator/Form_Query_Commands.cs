/*
 * Dialog window hosting one Query_Commands control, placed one pixel left of and one pixel below
 * the origin. Form and control both auto-size with GrowAndShrink, so the window's final size
 * follows the control.
 */
namespace Mediator
{
    using Mediator.IEC_62386_102___Control_Gear.Query_Commands;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Form_Query_Commands : Form
    {
        private IContainer components;
        private Query_Commands query_Commands1;

        public Form_Query_Commands()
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
            this.query_Commands1 = new Query_Commands();
            base.SuspendLayout();
            this.query_Commands1.AutoSize = true;
            this.query_Commands1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.query_Commands1.Location = new Point(-1, 1);
            this.query_Commands1.Margin = new Padding(0);
            this.query_Commands1.Name = "query_Commands1";
            this.query_Commands1.Size = new Size(0x166, 0xc3);
            this.query_Commands1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            base.ClientSize = new Size(0x165, 0x2a6);
            base.Controls.Add(this.query_Commands1);
            this.MaximizeBox = false;
            base.Name = "Form_Query_Commands";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Query Commands";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
