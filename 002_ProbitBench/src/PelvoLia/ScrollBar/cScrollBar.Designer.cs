using System.Windows.Forms;

namespace PelvoLia.ScrollBar
{
    partial class cScrollBar
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ScrollBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            if (m_horizontal_mode)
            {
                this.Size = new System.Drawing.Size(200, 16);
            }
            else
            {
                this.Size = new System.Drawing.Size(16, 200);
            }
            this.Name = "cScrollBar";
            this.ResumeLayout(false);
        }
    }
}
