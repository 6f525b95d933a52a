namespace ProbitBench.Mediator2;

using SkinDesign.PelvoLia.Panel;

partial class cMediatorToolbox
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
        this.ToolboxControlSelectBox = new System.Windows.Forms.ComboBox();
        this.ToolboxControlPanel = new SkinDesign.PelvoLia.Panel.cPanel();
        this.SuspendLayout();
        // 
        // ToolboxControlSelectBox
        // 
        this.ToolboxControlSelectBox.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right));
        this.ToolboxControlSelectBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ToolboxControlSelectBox.FormattingEnabled = true;
        this.ToolboxControlSelectBox.Location = new System.Drawing.Point(3, 3);
        this.ToolboxControlSelectBox.Name = "ToolboxControlSelectBox";
        this.ToolboxControlSelectBox.Size = new System.Drawing.Size(314, 21);
        this.ToolboxControlSelectBox.TabIndex = 0;
        this.ToolboxControlSelectBox.SelectedIndexChanged += new System.EventHandler(this.ToolboxControlSelectBox_SelectedIndexChanged);
        // 
        // ToolboxControlPanel
        // 
        this.ToolboxControlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.ToolboxControlPanel.BackColor = System.Drawing.Color.Transparent;
        this.ToolboxControlPanel.Location = new System.Drawing.Point(3, 30);
        this.ToolboxControlPanel.Name = "ToolboxControlPanel";
        this.ToolboxControlPanel.Size = new System.Drawing.Size(314, 207);
        this.ToolboxControlPanel.TabIndex = 1;
        // 
        // cMediatorToolbox
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.ToolboxControlPanel);
        this.Controls.Add(this.ToolboxControlSelectBox);
        this.DoubleBuffered = true;
        this.MinimumSize = new System.Drawing.Size(MINIMUM_HEIGHT, 240);
        this.Name = "cMediatorToolbox";
        this.Size = new System.Drawing.Size(MINIMUM_HEIGHT, 240);
        this.ResumeLayout(false);


    }

    #endregion

}
