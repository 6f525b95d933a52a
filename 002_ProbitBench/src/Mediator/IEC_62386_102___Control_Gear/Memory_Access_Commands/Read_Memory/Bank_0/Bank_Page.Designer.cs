using System;

namespace Mediator.IEC_62386_102___Control_Gear.Memory_Access_Commands.Read_Memory.Bank_0
{
    partial class Bank_Page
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ButtonGTIN = new SkinDesign.PelvoLia.Button.cButton();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // ButtonGTIN
            // 
            this.ButtonGTIN.BackColor = System.Drawing.Color.Transparent;
            this.ButtonGTIN.ButtonText = "Read";
            this.ButtonGTIN.Clickable = true;
            this.ButtonGTIN.EnableHoverAnimation = false;
            this.ButtonGTIN.HoverAnimationRate = 30;
            this.ButtonGTIN.Location = new System.Drawing.Point(7, 13);
            this.ButtonGTIN.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonGTIN.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonGTIN.Name = "ButtonGTIN";
            this.ButtonGTIN.ProgressAnimationRate = 4;
            this.ButtonGTIN.ShowFocus = true;
            this.ButtonGTIN.ShowProgressAnimation = false;
            this.ButtonGTIN.ShowProgressAnimationVertical = false;
            this.ButtonGTIN.Size = new System.Drawing.Size(151, 24);
            this.ButtonGTIN.TabIndex = 0;
            this.ButtonGTIN.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonGTIN.DoubleClick += new System.EventHandler(this.ButtonGTIN_Click);
            this.ButtonGTIN.Click += new System.EventHandler(this.ButtonGTIN_Click);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(8, 55);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(150, 472);
            this.listBox1.TabIndex = 149;
            // 
            // Bank_Page
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.ButtonGTIN);
            this.DoubleBuffered = true;
            this.Name = "Bank_Page";
            this.Size = new System.Drawing.Size(168, 542);
            this.ResumeLayout(false);

        }

        #endregion

        private SkinDesign.PelvoLia.Button.cButton ButtonGTIN;
        private System.Windows.Forms.ListBox listBox1;
    }
}
