namespace Navigator
{
    partial class cVerifyDialog
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cVerifyDialog));
            this.OKBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.cCheckBox1 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.TestsequencesTree = new PelvoLia.TriStateTreeView.cTriStateTreeView();
            this.TestMatrixTree = new PelvoLia.TriStateTreeView.cTriStateTreeView();
            this.CompareMatrixTree = new PelvoLia.TriStateTreeView.cTriStateTreeView();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.PropertyGrid = new SkinDesign.PelvoLia.PropertyGrid.cPropertyGrid();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.cCheckBox2 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.PrintSummaryReport = new SkinDesign.PelvoLia.Button.cButton();
            this.SaveReport = new SkinDesign.PelvoLia.Button.cButton();
            this.LayerBox = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.LayerBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // OKBtn
            // 
            this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.OKBtn.BackColor = System.Drawing.Color.Transparent;
            this.OKBtn.ButtonText = "OK";
            this.OKBtn.Clickable = true;
            this.OKBtn.EnableHoverAnimation = false;
            this.OKBtn.HoverAnimationRate = 30;
            this.OKBtn.Location = new System.Drawing.Point(10, 550);
            this.OKBtn.Margin = new System.Windows.Forms.Padding(2);
            this.OKBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.ProgressAnimationRate = 4;
            this.OKBtn.ShowFocus = true;
            this.OKBtn.ShowProgressAnimation = false;
            this.OKBtn.ShowProgressAnimationVertical = false;
            this.OKBtn.Size = new System.Drawing.Size(156, 24);
            this.OKBtn.TabIndex = 0;
            this.OKBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // cCheckBox1
            // 
            this.cCheckBox1.BackColor = System.Drawing.Color.Transparent;
            this.cCheckBox1.CheckBoxText = "Show History";
            this.cCheckBox1.Checked = false;
            this.cCheckBox1.Clickable = true;
            this.cCheckBox1.EnableHoverAnimation = false;
            this.cCheckBox1.HoverAnimationRate = 30;
            this.cCheckBox1.Location = new System.Drawing.Point(90, 21);
            this.cCheckBox1.Margin = new System.Windows.Forms.Padding(2);
            this.cCheckBox1.MinimumSize = new System.Drawing.Size(16, 16);
            this.cCheckBox1.Name = "cCheckBox1";
            this.cCheckBox1.ShowFocus = true;
            this.cCheckBox1.Size = new System.Drawing.Size(78, 16);
            this.cCheckBox1.TabIndex = 5;
            this.cCheckBox1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cCheckBox1.ValueChanged += new System.EventHandler(this.cCheckBox1_ValueChanged);
            // 
            // TestsequencesTree
            // 
            this.TestsequencesTree.Checkable = true;
            this.TestsequencesTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TestsequencesTree.FirstLevelCheckOnly = false;
            this.TestsequencesTree.ImageIndex = 1;
            this.TestsequencesTree.Location = new System.Drawing.Point(0, 0);
            this.TestsequencesTree.Name = "TestsequencesTree";
            this.TestsequencesTree.SelectedImageIndex = 1;
            this.TestsequencesTree.Size = new System.Drawing.Size(297, 508);
            this.TestsequencesTree.TabIndex = 6;
            this.TestsequencesTree.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.SingleRootSelect_TriStateViewTree_BeforeCheck);
            this.TestsequencesTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TestsequencesTree_AfterCheck);
            // 
            // TestMatrixTree
            // 
            this.TestMatrixTree.Checkable = true;
            this.TestMatrixTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TestMatrixTree.FirstLevelCheckOnly = true;
            this.TestMatrixTree.ImageIndex = 1;
            this.TestMatrixTree.Location = new System.Drawing.Point(0, 0);
            this.TestMatrixTree.Name = "TestMatrixTree";
            this.TestMatrixTree.SelectedImageIndex = 1;
            this.TestMatrixTree.Size = new System.Drawing.Size(326, 370);
            this.TestMatrixTree.TabIndex = 6;
            this.TestMatrixTree.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.SingleRootSelect_TriStateViewTree_BeforeCheck);
            this.TestMatrixTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TestMatrixTree_AfterCheck);
            // 
            // CompareMatrixTree
            // 
            this.CompareMatrixTree.Checkable = false;
            this.CompareMatrixTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CompareMatrixTree.FirstLevelCheckOnly = true;
            this.CompareMatrixTree.ImageIndex = 1;
            this.CompareMatrixTree.Location = new System.Drawing.Point(0, 0);
            this.CompareMatrixTree.Name = "CompareMatrixTree";
            this.CompareMatrixTree.SelectedImageIndex = 1;
            this.CompareMatrixTree.Size = new System.Drawing.Size(296, 508);
            this.CompareMatrixTree.TabIndex = 6;
            this.CompareMatrixTree.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.SingleRootSelect_TriStateViewTree_BeforeCheck);
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Location = new System.Drawing.Point(10, 12);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer.Panel1MinSize = 120;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainer.Panel2MinSize = 120;
            this.splitContainer.Size = new System.Drawing.Size(923, 508);
            this.splitContainer.SplitterDistance = 326;
            this.splitContainer.SplitterIncrement = 5;
            this.splitContainer.SplitterWidth = 2;
            this.splitContainer.TabIndex = 8;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.TestMatrixTree);
            this.splitContainer2.Panel1MinSize = 240;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.PropertyGrid);
            this.splitContainer2.Size = new System.Drawing.Size(326, 508);
            this.splitContainer2.SplitterDistance = 370;
            this.splitContainer2.SplitterIncrement = 5;
            this.splitContainer2.SplitterWidth = 2;
            this.splitContainer2.TabIndex = 0;
            // 
            // PropertyGrid
            // 
            this.PropertyGrid.ActiveReadonly = true;
            this.PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.PropertyGrid.Name = "PropertyGrid";
            this.PropertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.PropertyGrid.Size = new System.Drawing.Size(326, 136);
            this.PropertyGrid.TabIndex = 0;
            this.PropertyGrid.ToolbarVisible = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.TestsequencesTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.CompareMatrixTree);
            this.splitContainer1.Size = new System.Drawing.Size(595, 508);
            this.splitContainer1.SplitterDistance = 297;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 9;
            // 
            // cCheckBox2
            // 
            this.cCheckBox2.BackColor = System.Drawing.Color.Transparent;
            this.cCheckBox2.CheckBoxText = "Hide passed";
            this.cCheckBox2.Checked = false;
            this.cCheckBox2.Clickable = true;
            this.cCheckBox2.EnableHoverAnimation = false;
            this.cCheckBox2.HoverAnimationRate = 30;
            this.cCheckBox2.Location = new System.Drawing.Point(6, 21);
            this.cCheckBox2.Margin = new System.Windows.Forms.Padding(2);
            this.cCheckBox2.MinimumSize = new System.Drawing.Size(16, 16);
            this.cCheckBox2.Name = "cCheckBox2";
            this.cCheckBox2.ShowFocus = true;
            this.cCheckBox2.Size = new System.Drawing.Size(78, 16);
            this.cCheckBox2.TabIndex = 5;
            this.cCheckBox2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cCheckBox2.ValueChanged += new System.EventHandler(this.cCheckBox2_ValueChanged);
            // 
            // PrintSummaryReport
            // 
            this.PrintSummaryReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PrintSummaryReport.BackColor = System.Drawing.Color.Transparent;
            this.PrintSummaryReport.ButtonText = "Print summary report";
            this.PrintSummaryReport.Clickable = true;
            this.PrintSummaryReport.EnableHoverAnimation = false;
            this.PrintSummaryReport.HoverAnimationRate = 30;
            this.PrintSummaryReport.Location = new System.Drawing.Point(330, 550);
            this.PrintSummaryReport.Margin = new System.Windows.Forms.Padding(2);
            this.PrintSummaryReport.MinimumSize = new System.Drawing.Size(0, 24);
            this.PrintSummaryReport.Name = "PrintSummaryReport";
            this.PrintSummaryReport.ProgressAnimationRate = 4;
            this.PrintSummaryReport.ShowFocus = true;
            this.PrintSummaryReport.ShowProgressAnimation = false;
            this.PrintSummaryReport.ShowProgressAnimationVertical = false;
            this.PrintSummaryReport.Size = new System.Drawing.Size(156, 24);
            this.PrintSummaryReport.TabIndex = 1;
            this.PrintSummaryReport.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.PrintSummaryReport.Click += new System.EventHandler(this.PrintSummaryReport_Click);
            // 
            // SaveReport
            // 
            this.SaveReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SaveReport.BackColor = System.Drawing.Color.Transparent;
            this.SaveReport.ButtonText = "Save report";
            this.SaveReport.Clickable = true;
            this.SaveReport.EnableHoverAnimation = false;
            this.SaveReport.HoverAnimationRate = 30;
            this.SaveReport.Location = new System.Drawing.Point(170, 550);
            this.SaveReport.Margin = new System.Windows.Forms.Padding(2);
            this.SaveReport.MinimumSize = new System.Drawing.Size(0, 24);
            this.SaveReport.Name = "SaveReport";
            this.SaveReport.ProgressAnimationRate = 4;
            this.SaveReport.ShowFocus = true;
            this.SaveReport.ShowProgressAnimation = false;
            this.SaveReport.ShowProgressAnimationVertical = false;
            this.SaveReport.Size = new System.Drawing.Size(156, 24);
            this.SaveReport.TabIndex = 1;
            this.SaveReport.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.SaveReport.Click += new System.EventHandler(this.SaveReport_Click);
            // 
            // LayerBox
            // 
            this.LayerBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.LayerBox.Controls.Add(this.cCheckBox2);
            this.LayerBox.Controls.Add(this.cCheckBox1);
            this.LayerBox.Location = new System.Drawing.Point(759, 526);
            this.LayerBox.MinimumSize = new System.Drawing.Size(16, 8);
            this.LayerBox.Name = "LayerBox";
            this.LayerBox.Size = new System.Drawing.Size(174, 48);
            this.LayerBox.TabIndex = 9;
            this.LayerBox.TabStop = false;
            this.LayerBox.Text = "Options";
            // 
            // cVerifyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(944, 585);
            this.Controls.Add(this.LayerBox);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.SaveReport);
            this.Controls.Add(this.PrintSummaryReport);
            this.Controls.Add(this.OKBtn);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(960, 600);
            this.Name = "cVerifyDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Verifiy content";
            this.Load += new System.EventHandler(this.Options_Load);
            this.Shown += new System.EventHandler(this.cOptions_Shown);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.LayerBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private SkinDesign.PelvoLia.Button.cButton OKBtn;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cCheckBox1;
        private PelvoLia.TriStateTreeView.cTriStateTreeView TestsequencesTree;
        private PelvoLia.TriStateTreeView.cTriStateTreeView TestMatrixTree;
        private PelvoLia.TriStateTreeView.cTriStateTreeView CompareMatrixTree;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private SkinDesign.PelvoLia.PropertyGrid.cPropertyGrid PropertyGrid;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cCheckBox2;
        private SkinDesign.PelvoLia.Button.cButton PrintSummaryReport;
        private SkinDesign.PelvoLia.Button.cButton SaveReport;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox LayerBox;
    }
}
