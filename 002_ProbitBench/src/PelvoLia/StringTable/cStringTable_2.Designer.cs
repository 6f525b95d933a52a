namespace PelvoLia.StringTable
{
    partial class cStringTable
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
            this.components = new System.ComponentModel.Container();
            this.VScroll = new System.Windows.Forms.VScrollBar();
            this.SnapToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SnapCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.HScroll = new SkinDesign.PelvoLia.ScrollBar.cScrollBar();
            this.SuspendLayout();
            // 
            // VScroll
            // 
            this.VScroll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.VScroll.CausesValidation = false;
            this.VScroll.Enabled = false;
            this.VScroll.LargeChange = 1;
            this.VScroll.Location = new System.Drawing.Point(654, 0);
            this.VScroll.Maximum = 0;
            this.VScroll.Name = "VScroll";
            this.VScroll.Size = new System.Drawing.Size(16, 358);
            this.VScroll.TabIndex = 1;
            this.VScroll.ValueChanged += new System.EventHandler(this.VScroll_ValueChanged);
            this.VScroll.Enter += new System.EventHandler(this.VScroll_Enter);
            // 
            // SnapToolTip
            // 
            this.SnapToolTip.AutoPopDelay = 10000;
            this.SnapToolTip.InitialDelay = 500;
            this.SnapToolTip.ReshowDelay = 100;
            this.SnapToolTip.ShowAlways = true;
            // 
            // SnapCheck
            // 
            this.SnapCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SnapCheck.BackColor = System.Drawing.Color.Transparent;
            this.SnapCheck.CheckBoxText = "";
            this.SnapCheck.Checked = false;
            this.SnapCheck.Clickable = true;
            this.SnapCheck.EnableHoverAnimation = false;
            this.SnapCheck.HoverAnimationRate = 30;
            this.SnapCheck.Location = new System.Drawing.Point(654, 358);
            this.SnapCheck.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.SnapCheck.MinimumSize = new System.Drawing.Size(16, 16);
            this.SnapCheck.Name = "SnapCheck";
            this.SnapCheck.ShowFocus = false;
            this.SnapCheck.Size = new System.Drawing.Size(16, 16);
            this.SnapCheck.TabIndex = 3;
            this.SnapCheck.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.SnapCheck.ValueChanged += new System.EventHandler(this.SnapCheck_ValueChanged);
            this.SnapCheck.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.StringTable_PreviewKeyDown);
            // 
            // HScroll
            // 
            this.HScroll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.HScroll.BackColor = System.Drawing.Color.Transparent;
            this.HScroll.CausesValidation = false;
            this.HScroll.Enabled = false;
            this.HScroll.HorizontalMode = true;
            this.HScroll.LargeChange = 1;
            this.HScroll.Location = new System.Drawing.Point(0, 358);
            this.HScroll.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.HScroll.Maximum = 0;
            this.HScroll.Minimum = 0;
            this.HScroll.MinimumSize = new System.Drawing.Size(0, 16);
            this.HScroll.Name = "HScroll";
            this.HScroll.Size = new System.Drawing.Size(654, 16);
            this.HScroll.SmallChange = 1;
            this.HScroll.TabIndex = 2;
            this.HScroll.Value = 0;
            this.HScroll.ValueChanged += new System.EventHandler(this.HScroll_ValueChanged);
            this.HScroll.Enter += new System.EventHandler(this.HScroll_Enter);
            // 
            // cStringTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CausesValidation = false;
            this.Controls.Add(this.SnapCheck);
            this.Controls.Add(this.HScroll);
            this.Controls.Add(this.VScroll);
            this.DoubleBuffered = true;
            this.Name = "cStringTable";
            this.Size = new System.Drawing.Size(670, 374);
            this.ClientSizeChanged += new System.EventHandler(this.StringTable_ClientSizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.StringTable_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cStringTable_MouseClick);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.cStringTable_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StringTable_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.StringTable_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.StringTable_MouseUp);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.StringTable_PreviewKeyDown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.VScrollBar VScroll;
        private SkinDesign.PelvoLia.ScrollBar.cScrollBar HScroll;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox SnapCheck;
        private System.Windows.Forms.ToolTip SnapToolTip;
    }
}
