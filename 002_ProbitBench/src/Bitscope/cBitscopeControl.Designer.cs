namespace Bitscope
{
    partial class cBitscopeControl
    {
        /// <summary>
        /// designer components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// release used resources.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // cBitscopeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "cBitscopeControl";
            this.Size = new System.Drawing.Size(480, 140);
            this.MouseLeave += new System.EventHandler(this.cBitscope_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.cBitscope_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.cBitscope_MouseMove);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.cBitscope_MouseDoubleClick);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cBitscope_KeyUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cBitscope_MouseDown);
            this.Resize += new System.EventHandler(this.cBitscope_Resize);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cBitscope_MouseUp);
            this.MouseEnter += new System.EventHandler(this.cBitscope_MouseEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBitscope_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
