#pragma warning disable 1591

namespace Mediator.IEC_62386_102___Control_Gear.Special_Commands.Addressing_Commands
{
    partial class Addressing_Commands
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
            this.TextBoxAnswerCompare = new System.Windows.Forms.TextBox();
            this.b_Withdraw = new SkinDesign.PelvoLia.Button.cButton();
            this.TextBoxAnswerQueryShortAddress = new System.Windows.Forms.TextBox();
            this.tf_Verify_Short = new System.Windows.Forms.TextBox();
            this.b_Verify_Short_Address = new SkinDesign.PelvoLia.Button.cButton();
            this.tf_Program_Short = new System.Windows.Forms.TextBox();
            this.b_Program_Short_Address = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Query_Short_Address = new SkinDesign.PelvoLia.Button.cButton();
            this.tf_Search_Addr_L = new System.Windows.Forms.TextBox();
            this.tf_Search_Addr_M = new System.Windows.Forms.TextBox();
            this.tf_Search_Addr_H = new System.Windows.Forms.TextBox();
            this.tf_Initialise = new System.Windows.Forms.TextBox();
            this.b_Search_Address_L = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Search_Address_M = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Search_Address_H = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Compare = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Randomise = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Initialise = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Terminate = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Physical_Selection = new SkinDesign.PelvoLia.Button.cButton();
            this.TextBoxAnswerVerifyShortAddress = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // TextBoxAnswerCompare
            // 
            this.TextBoxAnswerCompare.Location = new System.Drawing.Point(187, 174);
            this.TextBoxAnswerCompare.Name = "TextBoxAnswerCompare";
            this.TextBoxAnswerCompare.ReadOnly = true;
            this.TextBoxAnswerCompare.Size = new System.Drawing.Size(58, 20);
            this.TextBoxAnswerCompare.TabIndex = 117;
            this.TextBoxAnswerCompare.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // b_Withdraw
            // 
            this.b_Withdraw.ProgressAnimationRate = ((byte)(4));
            this.b_Withdraw.BackColor = System.Drawing.Color.Transparent;
            this.b_Withdraw.Text = "Withdraw";
            this.b_Withdraw.Location = new System.Drawing.Point(66, 284);
            this.b_Withdraw.Margin = new System.Windows.Forms.Padding(2);
            this.b_Withdraw.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Withdraw.Name = "b_Withdraw";
            this.b_Withdraw.Size = new System.Drawing.Size(117, 24);
            this.b_Withdraw.TabIndex = 116;
            this.b_Withdraw.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Withdraw.DoubleClick += new System.EventHandler(this.b_Withdraw_Click);
            this.b_Withdraw.Click += new System.EventHandler(this.b_Withdraw_Click);
            // 
            // TextBoxAnswerQueryShortAddress
            // 
            this.TextBoxAnswerQueryShortAddress.Location = new System.Drawing.Point(187, 202);
            this.TextBoxAnswerQueryShortAddress.Name = "TextBoxAnswerQueryShortAddress";
            this.TextBoxAnswerQueryShortAddress.ReadOnly = true;
            this.TextBoxAnswerQueryShortAddress.Size = new System.Drawing.Size(58, 20);
            this.TextBoxAnswerQueryShortAddress.TabIndex = 115;
            this.TextBoxAnswerQueryShortAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tf_Verify_Short
            // 
            this.tf_Verify_Short.Location = new System.Drawing.Point(4, 258);
            this.tf_Verify_Short.MaxLength = 3;
            this.tf_Verify_Short.Name = "tf_Verify_Short";
            this.tf_Verify_Short.Size = new System.Drawing.Size(58, 20);
            this.tf_Verify_Short.TabIndex = 114;
            this.tf_Verify_Short.Text = "255";
            this.tf_Verify_Short.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_Verify_Short.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tf_Verify_Short_PreviewKeyDown);
            this.tf_Verify_Short.Leave += new System.EventHandler(this.tf_Verify_Short_Leave);
            // 
            // b_Verify_Short_Address
            // 
            this.b_Verify_Short_Address.ProgressAnimationRate = ((byte)(4));
            this.b_Verify_Short_Address.BackColor = System.Drawing.Color.Transparent;
            this.b_Verify_Short_Address.Text = "Verify Short Addr.";
            this.b_Verify_Short_Address.Location = new System.Drawing.Point(66, 256);
            this.b_Verify_Short_Address.Margin = new System.Windows.Forms.Padding(2);
            this.b_Verify_Short_Address.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Verify_Short_Address.Name = "b_Verify_Short_Address";
            this.b_Verify_Short_Address.Size = new System.Drawing.Size(117, 24);
            this.b_Verify_Short_Address.TabIndex = 113;
            this.b_Verify_Short_Address.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Verify_Short_Address.DoubleClick += new System.EventHandler(this.b_Verify_Short_Address_Click);
            this.b_Verify_Short_Address.Click += new System.EventHandler(this.b_Verify_Short_Address_Click);
            // 
            // tf_Program_Short
            // 
            this.tf_Program_Short.Location = new System.Drawing.Point(4, 230);
            this.tf_Program_Short.MaxLength = 3;
            this.tf_Program_Short.Name = "tf_Program_Short";
            this.tf_Program_Short.Size = new System.Drawing.Size(58, 20);
            this.tf_Program_Short.TabIndex = 112;
            this.tf_Program_Short.Text = "255";
            this.tf_Program_Short.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_Program_Short.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tf_Program_Short_PreviewKeyDown);
            this.tf_Program_Short.Leave += new System.EventHandler(this.tf_Program_Short_Leave);
            // 
            // b_Program_Short_Address
            // 
            this.b_Program_Short_Address.ProgressAnimationRate = ((byte)(4));
            this.b_Program_Short_Address.BackColor = System.Drawing.Color.Transparent;
            this.b_Program_Short_Address.Text = "Program Short Addr.";
            this.b_Program_Short_Address.Location = new System.Drawing.Point(66, 228);
            this.b_Program_Short_Address.Margin = new System.Windows.Forms.Padding(2);
            this.b_Program_Short_Address.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Program_Short_Address.Name = "b_Program_Short_Address";
            this.b_Program_Short_Address.Size = new System.Drawing.Size(117, 24);
            this.b_Program_Short_Address.TabIndex = 111;
            this.b_Program_Short_Address.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Program_Short_Address.DoubleClick += new System.EventHandler(this.b_Program_Short_Address_Click);
            this.b_Program_Short_Address.Click += new System.EventHandler(this.b_Program_Short_Address_Click);
            // 
            // b_Query_Short_Address
            // 
            this.b_Query_Short_Address.ProgressAnimationRate = ((byte)(4));
            this.b_Query_Short_Address.BackColor = System.Drawing.Color.Transparent;
            this.b_Query_Short_Address.Text = "Query Short Addr.";
            this.b_Query_Short_Address.Location = new System.Drawing.Point(66, 200);
            this.b_Query_Short_Address.Margin = new System.Windows.Forms.Padding(2);
            this.b_Query_Short_Address.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Query_Short_Address.Name = "b_Query_Short_Address";
            this.b_Query_Short_Address.Size = new System.Drawing.Size(117, 24);
            this.b_Query_Short_Address.TabIndex = 110;
            this.b_Query_Short_Address.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Query_Short_Address.DoubleClick += new System.EventHandler(this.b_Query_Short_Address_Click);
            this.b_Query_Short_Address.Click += new System.EventHandler(this.b_Query_Short_Address_Click);
            // 
            // tf_Search_Addr_L
            // 
            this.tf_Search_Addr_L.Location = new System.Drawing.Point(4, 146);
            this.tf_Search_Addr_L.MaxLength = 3;
            this.tf_Search_Addr_L.Name = "tf_Search_Addr_L";
            this.tf_Search_Addr_L.Size = new System.Drawing.Size(58, 20);
            this.tf_Search_Addr_L.TabIndex = 109;
            this.tf_Search_Addr_L.Text = "255";
            this.tf_Search_Addr_L.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_Search_Addr_L.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tf_Search_Addr_L_PreviewKeyDown);
            this.tf_Search_Addr_L.Leave += new System.EventHandler(this.tf_Search_Addr_L_Leave);
            // 
            // tf_Search_Addr_M
            // 
            this.tf_Search_Addr_M.Location = new System.Drawing.Point(4, 118);
            this.tf_Search_Addr_M.MaxLength = 3;
            this.tf_Search_Addr_M.Name = "tf_Search_Addr_M";
            this.tf_Search_Addr_M.Size = new System.Drawing.Size(58, 20);
            this.tf_Search_Addr_M.TabIndex = 108;
            this.tf_Search_Addr_M.Text = "255";
            this.tf_Search_Addr_M.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_Search_Addr_M.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tf_Search_Addr_M_PreviewKeyDown);
            this.tf_Search_Addr_M.Leave += new System.EventHandler(this.tf_Search_Addr_M_Leave);
            // 
            // tf_Search_Addr_H
            // 
            this.tf_Search_Addr_H.Location = new System.Drawing.Point(4, 90);
            this.tf_Search_Addr_H.MaxLength = 3;
            this.tf_Search_Addr_H.Name = "tf_Search_Addr_H";
            this.tf_Search_Addr_H.Size = new System.Drawing.Size(58, 20);
            this.tf_Search_Addr_H.TabIndex = 107;
            this.tf_Search_Addr_H.Text = "255";
            this.tf_Search_Addr_H.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_Search_Addr_H.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tf_Search_Addr_H_PreviewKeyDown);
            this.tf_Search_Addr_H.Leave += new System.EventHandler(this.tf_Search_Addr_H_Leave);
            // 
            // tf_Initialise
            // 
            this.tf_Initialise.Location = new System.Drawing.Point(4, 34);
            this.tf_Initialise.MaxLength = 3;
            this.tf_Initialise.Name = "tf_Initialise";
            this.tf_Initialise.Size = new System.Drawing.Size(58, 20);
            this.tf_Initialise.TabIndex = 106;
            this.tf_Initialise.Text = "255";
            this.tf_Initialise.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_Initialise.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tf_Initialise_PreviewKeyDown);
            this.tf_Initialise.Leave += new System.EventHandler(this.tf_Initialise_Leave);
            // 
            // b_Search_Address_L
            // 
            this.b_Search_Address_L.ProgressAnimationRate = ((byte)(4));
            this.b_Search_Address_L.BackColor = System.Drawing.Color.Transparent;
            this.b_Search_Address_L.Text = "Search Addr. (L)";
            this.b_Search_Address_L.Location = new System.Drawing.Point(66, 144);
            this.b_Search_Address_L.Margin = new System.Windows.Forms.Padding(2);
            this.b_Search_Address_L.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Search_Address_L.Name = "b_Search_Address_L";
            this.b_Search_Address_L.Size = new System.Drawing.Size(117, 24);
            this.b_Search_Address_L.TabIndex = 105;
            this.b_Search_Address_L.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Search_Address_L.DoubleClick += new System.EventHandler(this.b_Search_Address_L_Click);
            this.b_Search_Address_L.Click += new System.EventHandler(this.b_Search_Address_L_Click);
            // 
            // b_Search_Address_M
            // 
            this.b_Search_Address_M.ProgressAnimationRate = ((byte)(4));
            this.b_Search_Address_M.BackColor = System.Drawing.Color.Transparent;
            this.b_Search_Address_M.Text = "Search Addr. (M)";
            this.b_Search_Address_M.Location = new System.Drawing.Point(66, 116);
            this.b_Search_Address_M.Margin = new System.Windows.Forms.Padding(2);
            this.b_Search_Address_M.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Search_Address_M.Name = "b_Search_Address_M";
            this.b_Search_Address_M.Size = new System.Drawing.Size(117, 24);
            this.b_Search_Address_M.TabIndex = 104;
            this.b_Search_Address_M.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Search_Address_M.DoubleClick += new System.EventHandler(this.b_Search_Address_M_Click);
            this.b_Search_Address_M.Click += new System.EventHandler(this.b_Search_Address_M_Click);
            // 
            // b_Search_Address_H
            // 
            this.b_Search_Address_H.ProgressAnimationRate = ((byte)(4));
            this.b_Search_Address_H.BackColor = System.Drawing.Color.Transparent;
            this.b_Search_Address_H.Text = "Search Addr. (H)";
            this.b_Search_Address_H.Location = new System.Drawing.Point(66, 88);
            this.b_Search_Address_H.Margin = new System.Windows.Forms.Padding(2);
            this.b_Search_Address_H.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Search_Address_H.Name = "b_Search_Address_H";
            this.b_Search_Address_H.Size = new System.Drawing.Size(117, 24);
            this.b_Search_Address_H.TabIndex = 103;
            this.b_Search_Address_H.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Search_Address_H.DoubleClick += new System.EventHandler(this.b_Search_Address_H_Click);
            this.b_Search_Address_H.Click += new System.EventHandler(this.b_Search_Address_H_Click);
            // 
            // b_Compare
            // 
            this.b_Compare.ProgressAnimationRate = ((byte)(4));
            this.b_Compare.BackColor = System.Drawing.Color.Transparent;
            this.b_Compare.Text = "Compare";
            this.b_Compare.Location = new System.Drawing.Point(66, 172);
            this.b_Compare.Margin = new System.Windows.Forms.Padding(2);
            this.b_Compare.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Compare.Name = "b_Compare";
            this.b_Compare.Size = new System.Drawing.Size(117, 24);
            this.b_Compare.TabIndex = 102;
            this.b_Compare.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Compare.DoubleClick += new System.EventHandler(this.b_Compare_Click);
            this.b_Compare.Click += new System.EventHandler(this.b_Compare_Click);
            // 
            // b_Randomise
            // 
            this.b_Randomise.ProgressAnimationRate = ((byte)(4));
            this.b_Randomise.BackColor = System.Drawing.Color.Transparent;
            this.b_Randomise.Text = "Randomise";
            this.b_Randomise.Location = new System.Drawing.Point(66, 60);
            this.b_Randomise.Margin = new System.Windows.Forms.Padding(2);
            this.b_Randomise.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Randomise.Name = "b_Randomise";
            this.b_Randomise.Size = new System.Drawing.Size(117, 24);
            this.b_Randomise.TabIndex = 101;
            this.b_Randomise.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Randomise.DoubleClick += new System.EventHandler(this.b_Randomise_Click);
            this.b_Randomise.Click += new System.EventHandler(this.b_Randomise_Click);
            // 
            // b_Initialise
            // 
            this.b_Initialise.ProgressAnimationRate = ((byte)(4));
            this.b_Initialise.BackColor = System.Drawing.Color.Transparent;
            this.b_Initialise.Text = "Initialise";
            this.b_Initialise.Location = new System.Drawing.Point(66, 32);
            this.b_Initialise.Margin = new System.Windows.Forms.Padding(2);
            this.b_Initialise.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Initialise.Name = "b_Initialise";
            this.b_Initialise.Size = new System.Drawing.Size(117, 24);
            this.b_Initialise.TabIndex = 100;
            this.b_Initialise.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Initialise.DoubleClick += new System.EventHandler(this.b_Initialise_Click);
            this.b_Initialise.Click += new System.EventHandler(this.b_Initialise_Click);
            // 
            // b_Terminate
            // 
            this.b_Terminate.ProgressAnimationRate = ((byte)(4));
            this.b_Terminate.BackColor = System.Drawing.Color.Transparent;
            this.b_Terminate.Text = "Terminate";
            this.b_Terminate.Location = new System.Drawing.Point(66, 4);
            this.b_Terminate.Margin = new System.Windows.Forms.Padding(2);
            this.b_Terminate.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Terminate.Name = "b_Terminate";
            this.b_Terminate.Size = new System.Drawing.Size(117, 24);
            this.b_Terminate.TabIndex = 99;
            this.b_Terminate.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Terminate.DoubleClick += new System.EventHandler(this.b_Terminate_Click);
            this.b_Terminate.Click += new System.EventHandler(this.b_Terminate_Click);
            // 
            // b_Physical_Selection
            // 
            this.b_Physical_Selection.ProgressAnimationRate = ((byte)(4));
            this.b_Physical_Selection.BackColor = System.Drawing.Color.Transparent;
            this.b_Physical_Selection.Text = "Physical Selection";
            this.b_Physical_Selection.Location = new System.Drawing.Point(66, 321);
            this.b_Physical_Selection.Margin = new System.Windows.Forms.Padding(2);
            this.b_Physical_Selection.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Physical_Selection.Name = "b_Physical_Selection";
            this.b_Physical_Selection.Size = new System.Drawing.Size(117, 24);
            this.b_Physical_Selection.TabIndex = 118;
            this.b_Physical_Selection.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Physical_Selection.DoubleClick += new System.EventHandler(this.b_Physical_Selection_Click);
            this.b_Physical_Selection.Click += new System.EventHandler(this.b_Physical_Selection_Click);
            // 
            // TextBoxAnswerVerifyShortAddress
            // 
            this.TextBoxAnswerVerifyShortAddress.Location = new System.Drawing.Point(187, 258);
            this.TextBoxAnswerVerifyShortAddress.Name = "TextBoxAnswerVerifyShortAddress";
            this.TextBoxAnswerVerifyShortAddress.ReadOnly = true;
            this.TextBoxAnswerVerifyShortAddress.Size = new System.Drawing.Size(58, 20);
            this.TextBoxAnswerVerifyShortAddress.TabIndex = 119;
            this.TextBoxAnswerVerifyShortAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Addressing_Commands
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TextBoxAnswerVerifyShortAddress);
            this.Controls.Add(this.b_Physical_Selection);
            this.Controls.Add(this.TextBoxAnswerCompare);
            this.Controls.Add(this.b_Withdraw);
            this.Controls.Add(this.TextBoxAnswerQueryShortAddress);
            this.Controls.Add(this.tf_Verify_Short);
            this.Controls.Add(this.b_Verify_Short_Address);
            this.Controls.Add(this.tf_Program_Short);
            this.Controls.Add(this.b_Program_Short_Address);
            this.Controls.Add(this.b_Query_Short_Address);
            this.Controls.Add(this.tf_Search_Addr_L);
            this.Controls.Add(this.tf_Search_Addr_M);
            this.Controls.Add(this.tf_Search_Addr_H);
            this.Controls.Add(this.tf_Initialise);
            this.Controls.Add(this.b_Search_Address_L);
            this.Controls.Add(this.b_Search_Address_M);
            this.Controls.Add(this.b_Search_Address_H);
            this.Controls.Add(this.b_Compare);
            this.Controls.Add(this.b_Randomise);
            this.Controls.Add(this.b_Initialise);
            this.Controls.Add(this.b_Terminate);
            this.DoubleBuffered = true;
            this.Name = "Addressing_Commands";
            this.Size = new System.Drawing.Size(249, 349);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox TextBoxAnswerCompare;
        private SkinDesign.PelvoLia.Button.cButton b_Withdraw;
        private System.Windows.Forms.TextBox TextBoxAnswerQueryShortAddress;
        private System.Windows.Forms.TextBox tf_Verify_Short;
        private SkinDesign.PelvoLia.Button.cButton b_Verify_Short_Address;
        private System.Windows.Forms.TextBox tf_Program_Short;
        private SkinDesign.PelvoLia.Button.cButton b_Program_Short_Address;
        private SkinDesign.PelvoLia.Button.cButton b_Query_Short_Address;
        private System.Windows.Forms.TextBox tf_Search_Addr_L;
        private System.Windows.Forms.TextBox tf_Search_Addr_M;
        private System.Windows.Forms.TextBox tf_Search_Addr_H;
        private System.Windows.Forms.TextBox tf_Initialise;
        private SkinDesign.PelvoLia.Button.cButton b_Search_Address_L;
        private SkinDesign.PelvoLia.Button.cButton b_Search_Address_M;
        private SkinDesign.PelvoLia.Button.cButton b_Search_Address_H;
        private SkinDesign.PelvoLia.Button.cButton b_Compare;
        private SkinDesign.PelvoLia.Button.cButton b_Randomise;
        private SkinDesign.PelvoLia.Button.cButton b_Initialise;
        private SkinDesign.PelvoLia.Button.cButton b_Terminate;
        private SkinDesign.PelvoLia.Button.cButton b_Physical_Selection;
        private System.Windows.Forms.TextBox TextBoxAnswerVerifyShortAddress;
    }
}
#pragma warning restore 1591
