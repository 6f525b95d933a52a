namespace Mediator.IEC_62386_102___Control_Gear.Special_Commands.DTR
{
    partial class DTR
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
            this.tf_DTR_Value = new System.Windows.Forms.TextBox();
            this.b_DTR = new SkinDesign.PelvoLia.Button.cButton();
            this.tf_DTR1_Value = new System.Windows.Forms.TextBox();
            this.b_DTR1 = new SkinDesign.PelvoLia.Button.cButton();
            this.tf_Enable_Device_Type = new System.Windows.Forms.TextBox();
            this.b_Enable_Device_Type = new SkinDesign.PelvoLia.Button.cButton();
            this.tf_DTR2_Value = new System.Windows.Forms.TextBox();
            this.b_DTR2 = new SkinDesign.PelvoLia.Button.cButton();
            this.SuspendLayout();
            // 
            // tf_DTR_Value
            // 
            this.tf_DTR_Value.Location = new System.Drawing.Point(4, 6);
            this.tf_DTR_Value.MaxLength = 3;
            this.tf_DTR_Value.Name = "tf_DTR_Value";
            this.tf_DTR_Value.Size = new System.Drawing.Size(58, 20);
            this.tf_DTR_Value.TabIndex = 104;
            this.tf_DTR_Value.Text = "255";
            this.tf_DTR_Value.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_DTR_Value.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tf_DTR_Value_PreviewKeyDown);
            this.tf_DTR_Value.Leave += new System.EventHandler(this.tf_DTR_Value_Leave);
            // 
            // b_DTR
            // 
            this.b_DTR.ProgressAnimationRate = 4;
            this.b_DTR.BackColor = System.Drawing.Color.Transparent;
            this.b_DTR.Text = "DTR";
            this.b_DTR.Location = new System.Drawing.Point(66, 4);
            this.b_DTR.Margin = new System.Windows.Forms.Padding(2);
            this.b_DTR.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_DTR.Name = "b_DTR";
            this.b_DTR.Size = new System.Drawing.Size(117, 24);
            this.b_DTR.TabIndex = 103;
            this.b_DTR.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_DTR.DoubleClick += new System.EventHandler(this.b_DTR_Click);
            this.b_DTR.Click += new System.EventHandler(this.b_DTR_Click);
            // 
            // tf_DTR1_Value
            // 
            this.tf_DTR1_Value.Location = new System.Drawing.Point(4, 34);
            this.tf_DTR1_Value.MaxLength = 3;
            this.tf_DTR1_Value.Name = "tf_DTR1_Value";
            this.tf_DTR1_Value.Size = new System.Drawing.Size(58, 20);
            this.tf_DTR1_Value.TabIndex = 102;
            this.tf_DTR1_Value.Text = "255";
            this.tf_DTR1_Value.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_DTR1_Value.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tf_DTR1_Value_PreviewKeyDown);
            this.tf_DTR1_Value.Leave += new System.EventHandler(this.tf_DTR1_Value_Leave);
            // 
            // b_DTR1
            // 
            this.b_DTR1.ProgressAnimationRate = 4;
            this.b_DTR1.BackColor = System.Drawing.Color.Transparent;
            this.b_DTR1.Text = "DTR1";
            this.b_DTR1.Location = new System.Drawing.Point(66, 32);
            this.b_DTR1.Margin = new System.Windows.Forms.Padding(2);
            this.b_DTR1.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_DTR1.Name = "b_DTR1";
            this.b_DTR1.Size = new System.Drawing.Size(117, 24);
            this.b_DTR1.TabIndex = 101;
            this.b_DTR1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_DTR1.DoubleClick += new System.EventHandler(this.b_DTR1_Click);
            this.b_DTR1.Click += new System.EventHandler(this.b_DTR1_Click);
            // 
            // tf_Enable_Device_Type
            // 
            this.tf_Enable_Device_Type.Location = new System.Drawing.Point(4, 94);
            this.tf_Enable_Device_Type.MaxLength = 3;
            this.tf_Enable_Device_Type.Name = "tf_Enable_Device_Type";
            this.tf_Enable_Device_Type.Size = new System.Drawing.Size(58, 20);
            this.tf_Enable_Device_Type.TabIndex = 100;
            this.tf_Enable_Device_Type.Text = "255";
            this.tf_Enable_Device_Type.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_Enable_Device_Type.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tf_Enable_Device_Type_PreviewKeyDown);
            this.tf_Enable_Device_Type.Leave += new System.EventHandler(this.tf_Enable_Device_Type_Leave);
            // 
            // b_Enable_Device_Type
            // 
            this.b_Enable_Device_Type.ProgressAnimationRate = 4;
            this.b_Enable_Device_Type.BackColor = System.Drawing.Color.Transparent;
            this.b_Enable_Device_Type.Text = "Enable Device Type";
            this.b_Enable_Device_Type.Location = new System.Drawing.Point(66, 92);
            this.b_Enable_Device_Type.Margin = new System.Windows.Forms.Padding(2);
            this.b_Enable_Device_Type.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Enable_Device_Type.Name = "b_Enable_Device_Type";
            this.b_Enable_Device_Type.Size = new System.Drawing.Size(117, 24);
            this.b_Enable_Device_Type.TabIndex = 99;
            this.b_Enable_Device_Type.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Enable_Device_Type.DoubleClick += new System.EventHandler(this.b_Enable_Device_Type_Click);
            this.b_Enable_Device_Type.Click += new System.EventHandler(this.b_Enable_Device_Type_Click);
            // 
            // tf_DTR2_Value
            // 
            this.tf_DTR2_Value.Location = new System.Drawing.Point(4, 62);
            this.tf_DTR2_Value.MaxLength = 3;
            this.tf_DTR2_Value.Name = "tf_DTR2_Value";
            this.tf_DTR2_Value.Size = new System.Drawing.Size(58, 20);
            this.tf_DTR2_Value.TabIndex = 98;
            this.tf_DTR2_Value.Text = "255";
            this.tf_DTR2_Value.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_DTR2_Value.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tf_DTR2_Value_PreviewKeyDown);
            this.tf_DTR2_Value.Leave += new System.EventHandler(this.tf_DTR2_Value_Leave);
            // 
            // b_DTR2
            // 
            this.b_DTR2.ProgressAnimationRate = 4;
            this.b_DTR2.BackColor = System.Drawing.Color.Transparent;
            this.b_DTR2.Text = "DTR2";
            this.b_DTR2.Location = new System.Drawing.Point(66, 60);
            this.b_DTR2.Margin = new System.Windows.Forms.Padding(2);
            this.b_DTR2.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_DTR2.Name = "b_DTR2";
            this.b_DTR2.Size = new System.Drawing.Size(117, 24);
            this.b_DTR2.TabIndex = 97;
            this.b_DTR2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_DTR2.DoubleClick += new System.EventHandler(this.b_DTR2_Click);
            this.b_DTR2.Click += new System.EventHandler(this.b_DTR2_Click);
            // 
            // DTR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tf_DTR_Value);
            this.Controls.Add(this.b_DTR);
            this.Controls.Add(this.tf_DTR1_Value);
            this.Controls.Add(this.b_DTR1);
            this.Controls.Add(this.tf_Enable_Device_Type);
            this.Controls.Add(this.b_Enable_Device_Type);
            this.Controls.Add(this.tf_DTR2_Value);
            this.Controls.Add(this.b_DTR2);
            this.DoubleBuffered = true;
            this.Name = "DTR";
            this.Size = new System.Drawing.Size(249, 120);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tf_DTR_Value;
        private SkinDesign.PelvoLia.Button.cButton b_DTR;
        private System.Windows.Forms.TextBox tf_DTR1_Value;
        private SkinDesign.PelvoLia.Button.cButton b_DTR1;
        private System.Windows.Forms.TextBox tf_Enable_Device_Type;
        private SkinDesign.PelvoLia.Button.cButton b_Enable_Device_Type;
        private System.Windows.Forms.TextBox tf_DTR2_Value;
        private SkinDesign.PelvoLia.Button.cButton b_DTR2;
    }
}
