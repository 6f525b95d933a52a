namespace Mediator.IEC_62386_201___Fluorescent_Lamps.Query_Commands
{
    partial class Query_Commands
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox9 = new System.Windows.Forms.TextBox();
            this.cButton8 = new SkinDesign.PelvoLia.Button.cButton();
            this.SuspendLayout();
            // 
            // textBox9
            // 
            this.textBox9.Location = new System.Drawing.Point(158, 3);
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new System.Drawing.Size(42, 20);
            this.textBox9.TabIndex = 140;
            this.textBox9.Text = "255";
            this.textBox9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cButton8
            // 
            this.cButton8.BackColor = System.Drawing.Color.Transparent;
            this.cButton8.Text = "Extended Version Number";
            this.cButton8.Location = new System.Drawing.Point(2, 2);
            this.cButton8.Margin = new System.Windows.Forms.Padding(2);
            this.cButton8.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton8.Name = "cButton8";
            this.cButton8.Size = new System.Drawing.Size(151, 24);
            this.cButton8.TabIndex = 139;
            // 
            // Query_Commands
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox9);
            this.Controls.Add(this.cButton8);
            this.Name = "Query_Commands";
            this.Size = new System.Drawing.Size(207, 28);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBox9;
        private SkinDesign.PelvoLia.Button.cButton cButton8;
    }
}
