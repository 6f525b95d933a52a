namespace PelvoLia.DiscControl
{
    partial class cDiscControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DiscControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "cDiscControl";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DiscControl";
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DiscControl_MouseUp);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DiscControl_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DiscControl_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DiscControl_MouseMove);
            this.ResumeLayout(false);
        }

        #endregion



    }
}
