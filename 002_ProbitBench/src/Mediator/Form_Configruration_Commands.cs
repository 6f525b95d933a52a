/*
 * Dialog window that hosts a single Configuration_Commands_2 control. Both auto-size with
 * GrowAndShrink, so the window fits the control. The control field is private, so callers can only
 * show or close the window.
 */
namespace Mediator
{
    using Mediator.IEC_62386_102___Control_Gear.Configuration_Commands;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Form_Configruration_Commands : Form
    {
        private IContainer components;
        private Configuration_Commands_2 configuration_Commands_21;

        public Form_Configruration_Commands()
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
            this.configuration_Commands_21 = new Configuration_Commands_2();
            base.SuspendLayout();
            this.configuration_Commands_21.AutoSize = true;
            this.configuration_Commands_21.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.configuration_Commands_21.Location = new Point(0, 0);
            this.configuration_Commands_21.Margin = new Padding(0);
            this.configuration_Commands_21.Name = "configuration_Commands_21";
            this.configuration_Commands_21.Size = new Size(0x176, 0x281);
            this.configuration_Commands_21.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            base.ClientSize = new Size(380, 0x28d);
            base.Controls.Add(this.configuration_Commands_21);
            this.MaximizeBox = false;
            base.Name = "Form_Configruration_Commands";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Configruration Commands";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
