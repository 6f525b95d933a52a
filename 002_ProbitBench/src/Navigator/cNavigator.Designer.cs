namespace Navigator
{
	partial class cNavigator
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.DirectoryTreeView = new SkinDesign.PelvoLia.DirectoryTreeView.cDirectoryTreeView();
			this.PropertyGrid = new SkinDesign.PelvoLia.PropertyGrid.cPropertyGrid();
			this.GridView = new PelvoLia.StringTable.cStringTable();
			this.RefreshFolderContentBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
			this.VerifyContentBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
			this.HighlightLayerBox = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
			this.ShowAllCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
			this.ShowFailedOnlyCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.HighlightLayerBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer
			// 
			this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer.Location = new System.Drawing.Point(3, 3);
			this.splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(this.splitContainer1);
			this.splitContainer.Panel1MinSize = 120;
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.GridView);
			this.splitContainer.Panel2MinSize = 120;
			this.splitContainer.Size = new System.Drawing.Size(634, 422);
			this.splitContainer.SplitterDistance = 250;
			this.splitContainer.SplitterIncrement = 5;
			this.splitContainer.SplitterWidth = 2;
			this.splitContainer.TabIndex = 0;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.DirectoryTreeView);
			this.splitContainer1.Panel1MinSize = 240;
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.PropertyGrid);
			this.splitContainer1.Size = new System.Drawing.Size(250, 422);
			this.splitContainer1.SplitterDistance = 240;
			this.splitContainer1.SplitterIncrement = 5;
			this.splitContainer1.SplitterWidth = 2;
			this.splitContainer1.TabIndex = 0;
			// 
			// DirectoryTreeView
			// 
			this.DirectoryTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DirectoryTreeView.HideSelection = false;
			this.DirectoryTreeView.Location = new System.Drawing.Point(0, 0);
			this.DirectoryTreeView.Name = "DirectoryTreeView";
			this.DirectoryTreeView.Size = new System.Drawing.Size(250, 240);
			this.DirectoryTreeView.TabIndex = 0;
			this.DirectoryTreeView.DirectorySelect += new SkinDesign.PelvoLia.DirectoryTreeView.dDirectorySelectEvent(this.DirectoryTreeView_DirectorySelect);
			// 
			// PropertyGrid
			// 
			this.PropertyGrid.ActiveReadonly = true;
			this.PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PropertyGrid.Location = new System.Drawing.Point(0, 0);
			this.PropertyGrid.Name = "PropertyGrid";
			this.PropertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.PropertyGrid.Size = new System.Drawing.Size(250, 180);
			this.PropertyGrid.TabIndex = 0;
			this.PropertyGrid.ToolbarVisible = false;
			// 
			// GridView
			// 
			this.GridView.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.GridView.BackColor = System.Drawing.Color.Transparent;
			this.GridView.CausesValidation = false;
			this.GridView.ChildSelectedColor = System.Drawing.SystemColors.ActiveCaption;
			this.GridView.ChildSelectedTextColor = System.Drawing.Color.White;
			this.GridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridView.Location = new System.Drawing.Point(0, 0);
			this.GridView.Margin = new System.Windows.Forms.Padding(2);
			this.GridView.MinimumSize = new System.Drawing.Size(45, 38);
			this.GridView.Name = "GridView";
			this.GridView.RingMode = true;
			this.GridView.RingWidth = 2;
			this.GridView.SelectedColor = System.Drawing.SystemColors.ActiveCaption;
			this.GridView.SelectedTextColor = System.Drawing.Color.White;
			this.GridView.Size = new System.Drawing.Size(382, 422);
			this.GridView.TabIndex = 0;
			this.GridView.LineDoubleClick += new PelvoLia.StringTable.dLineEventHandler(this.GridView_LineDoubleClick);
			// 
			// RefreshFolderContentBtn
			// 
			this.RefreshFolderContentBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.RefreshFolderContentBtn.BackColor = System.Drawing.Color.Transparent;
			this.RefreshFolderContentBtn.ButtonText = "Refresh content";
			this.RefreshFolderContentBtn.Checked = false;
			this.RefreshFolderContentBtn.CheckedColorStart = System.Drawing.Color.Red;
			this.RefreshFolderContentBtn.CheckedColorStop = System.Drawing.Color.Red;
			this.RefreshFolderContentBtn.Clickable = true;
			this.RefreshFolderContentBtn.EnableChecked = false;
			this.RefreshFolderContentBtn.EnableHoverAnimation = false;
			this.RefreshFolderContentBtn.HoverAnimationRate = 30;
			this.RefreshFolderContentBtn.Location = new System.Drawing.Point(3, 430);
			this.RefreshFolderContentBtn.Margin = new System.Windows.Forms.Padding(2);
			this.RefreshFolderContentBtn.MediaCheckButtonText = "Refresh content";
			this.RefreshFolderContentBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.None;
			this.RefreshFolderContentBtn.MinimumSize = new System.Drawing.Size(0, 24);
			this.RefreshFolderContentBtn.Name = "RefreshFolderContentBtn";
			this.RefreshFolderContentBtn.ProgressAnimationRate = 2;
			this.RefreshFolderContentBtn.ShowFocus = true;
			this.RefreshFolderContentBtn.ShowProgressAnimation = false;
			this.RefreshFolderContentBtn.ShowProgressAnimationVertical = true;
			this.RefreshFolderContentBtn.Size = new System.Drawing.Size(60, 48);
			this.RefreshFolderContentBtn.TabIndex = 1;
			this.RefreshFolderContentBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.RefreshFolderContentBtn.Click += new System.EventHandler(this.RefreshFolderContentBtn_Click);
			// 
			// VerifyContentBtn
			// 
			this.VerifyContentBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.VerifyContentBtn.BackColor = System.Drawing.Color.Transparent;
			this.VerifyContentBtn.ButtonText = "Verify content";
			this.VerifyContentBtn.Checked = false;
			this.VerifyContentBtn.CheckedColorStart = System.Drawing.Color.Red;
			this.VerifyContentBtn.CheckedColorStop = System.Drawing.Color.Red;
			this.VerifyContentBtn.Clickable = true;
			this.VerifyContentBtn.EnableChecked = false;
			this.VerifyContentBtn.Enabled = false;
			this.VerifyContentBtn.EnableHoverAnimation = false;
			this.VerifyContentBtn.HoverAnimationRate = 30;
			this.VerifyContentBtn.Location = new System.Drawing.Point(67, 430);
			this.VerifyContentBtn.Margin = new System.Windows.Forms.Padding(2);
			this.VerifyContentBtn.MediaCheckButtonText = "Verify content";
			this.VerifyContentBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.None;
			this.VerifyContentBtn.MinimumSize = new System.Drawing.Size(0, 24);
			this.VerifyContentBtn.Name = "VerifyContentBtn";
			this.VerifyContentBtn.ProgressAnimationRate = 2;
			this.VerifyContentBtn.ShowFocus = true;
			this.VerifyContentBtn.ShowProgressAnimation = false;
			this.VerifyContentBtn.ShowProgressAnimationVertical = true;
			this.VerifyContentBtn.Size = new System.Drawing.Size(60, 48);
			this.VerifyContentBtn.TabIndex = 2;
			this.VerifyContentBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.VerifyContentBtn.Click += new System.EventHandler(this.VerifyContentBtn_Click);
			// 
			// HighlightLayerBox
			// 
			this.HighlightLayerBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.HighlightLayerBox.Controls.Add(this.ShowAllCheck);
			this.HighlightLayerBox.Controls.Add(this.ShowFailedOnlyCheck);
			this.HighlightLayerBox.Location = new System.Drawing.Point(478, 430);
			this.HighlightLayerBox.MinimumSize = new System.Drawing.Size(16, 8);
			this.HighlightLayerBox.Name = "HighlightLayerBox";
			this.HighlightLayerBox.Size = new System.Drawing.Size(159, 48);
			this.HighlightLayerBox.TabIndex = 3;
			this.HighlightLayerBox.TabStop = false;
			this.HighlightLayerBox.Text = "Show files";
			// 
			// ShowAllCheck
			// 
			this.ShowAllCheck.BackColor = System.Drawing.Color.Transparent;
			this.ShowAllCheck.CheckBoxText = "All";
			this.ShowAllCheck.Checked = false;
			this.ShowAllCheck.Clickable = true;
			this.ShowAllCheck.EnableHoverAnimation = false;
			this.ShowAllCheck.HoverAnimationRate = 30;
			this.ShowAllCheck.Location = new System.Drawing.Point(6, 22);
			this.ShowAllCheck.Margin = new System.Windows.Forms.Padding(2);
			this.ShowAllCheck.MinimumSize = new System.Drawing.Size(16, 16);
			this.ShowAllCheck.Name = "ShowAllCheck";
			this.ShowAllCheck.ShowFocus = true;
			this.ShowAllCheck.Size = new System.Drawing.Size(72, 16);
			this.ShowAllCheck.TabIndex = 0;
			this.ShowAllCheck.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.ShowAllCheck.ValueChanged += new System.EventHandler(this.ShowAllCheck_ValueChanged);
			// 
			// ShowFailedOnlyCheck
			// 
			this.ShowFailedOnlyCheck.BackColor = System.Drawing.Color.Transparent;
			this.ShowFailedOnlyCheck.CheckBoxText = "Failed only";
			this.ShowFailedOnlyCheck.Checked = false;
			this.ShowFailedOnlyCheck.Clickable = true;
			this.ShowFailedOnlyCheck.EnableHoverAnimation = false;
			this.ShowFailedOnlyCheck.HoverAnimationRate = 30;
			this.ShowFailedOnlyCheck.Location = new System.Drawing.Point(82, 22);
			this.ShowFailedOnlyCheck.Margin = new System.Windows.Forms.Padding(2);
			this.ShowFailedOnlyCheck.MinimumSize = new System.Drawing.Size(16, 16);
			this.ShowFailedOnlyCheck.Name = "ShowFailedOnlyCheck";
			this.ShowFailedOnlyCheck.ShowFocus = true;
			this.ShowFailedOnlyCheck.Size = new System.Drawing.Size(72, 16);
			this.ShowFailedOnlyCheck.TabIndex = 1;
			this.ShowFailedOnlyCheck.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.ShowFailedOnlyCheck.ValueChanged += new System.EventHandler(this.ShowFailedOnlyCheck_ValueChanged);
			// 
			// cNavigator
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer);
			this.Controls.Add(this.RefreshFolderContentBtn);
			this.Controls.Add(this.VerifyContentBtn);
			this.Controls.Add(this.HighlightLayerBox);
			this.DoubleBuffered = true;
			this.MinimumSize = new System.Drawing.Size(320, 240);
			this.Name = "cNavigator";
			this.Size = new System.Drawing.Size(640, 480);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.HighlightLayerBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton RefreshFolderContentBtn;
		private PelvoLia.StringTable.cStringTable GridView;
		private System.Windows.Forms.SplitContainer splitContainer;
		private SkinDesign.PelvoLia.GroupBox.cGroupBox HighlightLayerBox;
		private SkinDesign.PelvoLia.CheckBox.cCheckBox ShowFailedOnlyCheck;
		private SkinDesign.PelvoLia.CheckBox.cCheckBox ShowAllCheck;
		private SkinDesign.PelvoLia.DirectoryTreeView.cDirectoryTreeView DirectoryTreeView;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private SkinDesign.PelvoLia.PropertyGrid.cPropertyGrid PropertyGrid;
		private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton VerifyContentBtn;
	}
}
