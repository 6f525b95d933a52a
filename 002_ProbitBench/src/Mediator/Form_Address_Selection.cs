/*
 * Dialog window that shows one Address_Selection control in its top-left corner with no margin.
 * The control is a public field, so code that opens the form can reach it directly.
 */
namespace Mediator
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Mediator.IEC_62386_102___Control_Gear.Address_Selection;

    public class Form_Address_Selection : Form
    {
        private IContainer components;
        public Address_Selection address_Selection1;

        public Form_Address_Selection()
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
            this.address_Selection1 = new Address_Selection();
            base.SuspendLayout();
            this.address_Selection1.Location = new Point(0, 0);
            this.address_Selection1.Margin = new Padding(0);
            this.address_Selection1.Name = "address_Selection1";
            this.address_Selection1.Size = new Size(0x14c, 0x13a);
            this.address_Selection1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            base.ClientSize = new Size(0x151, 320);
            base.Controls.Add(this.address_Selection1);
            this.MaximizeBox = false;
            base.Name = "Form_Address_Selection";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Address Selection";
            base.ResumeLayout(false);
        }
    }
}
