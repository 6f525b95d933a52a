namespace ProbitBench.Navigator
{
    partial class cNavigator
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.LeftRightSplitContainer = new System.Windows.Forms.SplitContainer();
            this.Left_TopBottomSplitContainer = new System.Windows.Forms.SplitContainer();
            this.DeviceTabControl = new System.Windows.Forms.TabControl();
            this.YourPCTab = new System.Windows.Forms.TabPage();
            this.YourPCDirectoryTreeView = new SkinDesign.PelvoLia.DirectoryTreeView.cDirectoryTreeView();
            this.RefreshFolderContentBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.VerifyContentBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.ShowFilesOptionsBox = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.ShowAllCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.ShowFailedOnlyCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.ScanViewerTab = new System.Windows.Forms.TabPage();
            this.ScanOverviewTree = new PelvoLia.TriStateTreeView.cTriStateTreeView();
            this.RefreshScanOverviewBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.ExportScanToFileBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.ImportScanFromFileBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.DeleteAllScansAndDeviceLogsBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.UpdateDeviceTimeBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.UpdateDatabaseBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.DeviceLogViewerTab = new System.Windows.Forms.TabPage();
            this.DeviceLogOverviewTree = new PelvoLia.TriStateTreeView.cTriStateTreeView();
            this.RefreshDeviceLogOverviewBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.ExportDeviceLogToFileBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.ShowDeviceLogsOptionsBox = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.ShowAllDeviceLogsCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.ShowNonEmptyOnlyDeviceLogsCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.YourPCDetailsGrid = new SkinDesign.PelvoLia.PropertyGrid.cPropertyGrid();
            this.ScanDetailsGrid = new SkinDesign.PelvoLia.PropertyGrid.cPropertyGrid();
            this.DeviceLogDetailsGrid = new SkinDesign.PelvoLia.PropertyGrid.cPropertyGrid();
            this.YourPCContentGrid = new PelvoLia.StringTable.cStringTable();
            this.ScanContentGrid = new SkinDesign.PelvoLia.PropertyGrid.cPropertyGrid();
            this.DeviceLogContentGrid = new PelvoLia.StringTable.cStringTable();
            this.LeftRightSplitContainer.Panel1.SuspendLayout();
            this.LeftRightSplitContainer.Panel2.SuspendLayout();
            this.LeftRightSplitContainer.SuspendLayout();
            this.Left_TopBottomSplitContainer.Panel1.SuspendLayout();
            this.Left_TopBottomSplitContainer.Panel2.SuspendLayout();
            this.Left_TopBottomSplitContainer.SuspendLayout();
            this.DeviceTabControl.SuspendLayout();
            this.YourPCTab.SuspendLayout();
            this.ScanViewerTab.SuspendLayout();
            this.DeviceLogViewerTab.SuspendLayout();
            this.ShowFilesOptionsBox.SuspendLayout();
            this.ShowDeviceLogsOptionsBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // LeftRightSplitContainer
            // 
            this.LeftRightSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LeftRightSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.LeftRightSplitContainer.Name = "LeftRightSplitContainer";
            this.LeftRightSplitContainer.Panel1.Controls.Add(this.Left_TopBottomSplitContainer);
            this.LeftRightSplitContainer.Panel2.Controls.Add(this.YourPCContentGrid);
            this.LeftRightSplitContainer.Panel2.Controls.Add(this.ScanContentGrid);
            this.LeftRightSplitContainer.Panel2.Controls.Add(this.DeviceLogContentGrid);
            this.LeftRightSplitContainer.Size = new System.Drawing.Size(640, 480);
            this.LeftRightSplitContainer.SplitterDistance = SPLIT_WIDTH;
            this.LeftRightSplitContainer.TabIndex = 0;
            // 
            // Left_TopBottomSplitContainer
            // 
            this.Left_TopBottomSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Left_TopBottomSplitContainer.Name = "Left_TopBottomSplitContainer";
            this.Left_TopBottomSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.Left_TopBottomSplitContainer.Panel1.Controls.Add(this.DeviceTabControl);
            this.Left_TopBottomSplitContainer.Panel2.Controls.Add(this.YourPCDetailsGrid);
            this.Left_TopBottomSplitContainer.Panel2.Controls.Add(this.ScanDetailsGrid);
            this.Left_TopBottomSplitContainer.Panel2.Controls.Add(this.DeviceLogDetailsGrid);
            this.Left_TopBottomSplitContainer.Size = new System.Drawing.Size(420, 480);
            this.Left_TopBottomSplitContainer.SplitterDistance = 300;
            this.Left_TopBottomSplitContainer.TabIndex = 0;
            // 
            // DeviceTabControl
            // 
            this.DeviceTabControl.Controls.Add(this.YourPCTab);
            this.DeviceTabControl.Controls.Add(this.ScanViewerTab);
            this.DeviceTabControl.Controls.Add(this.DeviceLogViewerTab);
            this.DeviceTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DeviceTabControl.Name = "DeviceTabControl";
            this.DeviceTabControl.SelectedIndex = 0;
            this.DeviceTabControl.TabIndex = 0;
            this.DeviceTabControl.SelectedIndexChanged += new System.EventHandler(this.DeviceTabControl_SelectedIndexChanged);
            // 
            // YourPCTab
            // 
            this.YourPCTab.Controls.Add(this.YourPCDirectoryTreeView);
            this.YourPCTab.Controls.Add(this.ShowFilesOptionsBox);
            this.YourPCTab.Controls.Add(this.VerifyContentBtn);
            this.YourPCTab.Controls.Add(this.RefreshFolderContentBtn);
            this.YourPCTab.Name = "YourPCTab";
            this.YourPCTab.TabIndex = 0;
            this.YourPCTab.Text = "Your PC";
            // 
            // YourPCDirectoryTreeView
            // 
            this.YourPCDirectoryTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.YourPCDirectoryTreeView.HideSelection = false;
            this.YourPCDirectoryTreeView.Name = "YourPCDirectoryTreeView";
            this.YourPCDirectoryTreeView.TabIndex = 0;
            this.YourPCDirectoryTreeView.DirectorySelect += new SkinDesign.PelvoLia.DirectoryTreeView.dDirectorySelectEvent(this.DirectoryTreeView_DirectorySelect);
            // 
            // RefreshFolderContentBtn
            // 
            this.RefreshFolderContentBtn.ButtonText = "Refresh content";
            this.RefreshFolderContentBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.RefreshFolderContentBtn.Name = "RefreshFolderContentBtn";
            this.RefreshFolderContentBtn.Size = new System.Drawing.Size(120, 24);
            this.RefreshFolderContentBtn.TabIndex = 1;
            this.RefreshFolderContentBtn.Click += new System.EventHandler(this.RefreshFolderContentBtn_Click);
            // 
            // VerifyContentBtn
            // 
            this.VerifyContentBtn.ButtonText = "Verify content";
            this.VerifyContentBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.VerifyContentBtn.Enabled = false;
            this.VerifyContentBtn.Name = "VerifyContentBtn";
            this.VerifyContentBtn.Size = new System.Drawing.Size(120, 24);
            this.VerifyContentBtn.TabIndex = 2;
            this.VerifyContentBtn.Click += new System.EventHandler(this.VerifyContentBtn_Click);
            // 
            // ShowFilesOptionsBox
            // 
            this.ShowFilesOptionsBox.Controls.Add(this.ShowAllCheck);
            this.ShowFilesOptionsBox.Controls.Add(this.ShowFailedOnlyCheck);
            this.ShowFilesOptionsBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ShowFilesOptionsBox.Name = "ShowFilesOptionsBox";
            this.ShowFilesOptionsBox.Size = new System.Drawing.Size(160, 48);
            this.ShowFilesOptionsBox.TabIndex = 3;
            this.ShowFilesOptionsBox.TabStop = false;
            this.ShowFilesOptionsBox.Text = "Show files";
            // 
            // ShowAllCheck
            // 
            this.ShowAllCheck.ButtonText = "All";
            this.ShowAllCheck.Location = new System.Drawing.Point(6, 22);
            this.ShowAllCheck.Name = "ShowAllCheck";
            this.ShowAllCheck.Size = new System.Drawing.Size(72, 16);
            this.ShowAllCheck.TabIndex = 0;
            this.ShowAllCheck.ValueChanged += new System.EventHandler(this.ShowAllCheck_ValueChanged);
            // 
            // ShowFailedOnlyCheck
            // 
            this.ShowFailedOnlyCheck.ButtonText = "Failed only";
            this.ShowFailedOnlyCheck.Location = new System.Drawing.Point(82, 22);
            this.ShowFailedOnlyCheck.Name = "ShowFailedOnlyCheck";
            this.ShowFailedOnlyCheck.Size = new System.Drawing.Size(72, 16);
            this.ShowFailedOnlyCheck.TabIndex = 1;
            this.ShowFailedOnlyCheck.ValueChanged += new System.EventHandler(this.ShowFailedOnlyCheck_ValueChanged);
            // 
            // ScanViewerTab
            // 
            this.ScanViewerTab.Controls.Add(this.ScanOverviewTree);
            this.ScanViewerTab.Controls.Add(this.UpdateDatabaseBtn);
            this.ScanViewerTab.Controls.Add(this.UpdateDeviceTimeBtn);
            this.ScanViewerTab.Controls.Add(this.DeleteAllScansAndDeviceLogsBtn);
            this.ScanViewerTab.Controls.Add(this.ImportScanFromFileBtn);
            this.ScanViewerTab.Controls.Add(this.ExportScanToFileBtn);
            this.ScanViewerTab.Controls.Add(this.RefreshScanOverviewBtn);
            this.ScanViewerTab.Name = "ScanViewerTab";
            this.ScanViewerTab.TabIndex = 1;
            this.ScanViewerTab.Text = "Scan viewer";
            // 
            // ScanOverviewTree
            // 
            this.ScanOverviewTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ScanOverviewTree.HideSelection = false;
            this.ScanOverviewTree.Name = "ScanOverviewTree";
            this.ScanOverviewTree.TabIndex = 0;
            this.ScanOverviewTree.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.ScanOverviewTree_BeforeCheck);
            this.ScanOverviewTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.ScanOverviewTree_AfterCheck);
            this.ScanOverviewTree.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.ScanOverviewTree_NodeMouseDoubleClick);
            // 
            // RefreshScanOverviewBtn
            // 
            this.RefreshScanOverviewBtn.ButtonText = "Refresh";
            this.RefreshScanOverviewBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.RefreshScanOverviewBtn.Name = "RefreshScanOverviewBtn";
            this.RefreshScanOverviewBtn.Size = new System.Drawing.Size(120, 24);
            this.RefreshScanOverviewBtn.TabIndex = 1;
            this.RefreshScanOverviewBtn.Click += new System.EventHandler(this.RefreshScanOverviewBtn_Click);
            // 
            // ExportScanToFileBtn
            // 
            this.ExportScanToFileBtn.ButtonText = "Export scan to file";
            this.ExportScanToFileBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ExportScanToFileBtn.Enabled = false;
            this.ExportScanToFileBtn.Name = "ExportScanToFileBtn";
            this.ExportScanToFileBtn.Size = new System.Drawing.Size(120, 24);
            this.ExportScanToFileBtn.TabIndex = 2;
            this.ExportScanToFileBtn.Click += new System.EventHandler(this.ExportScanToFileBtn_Click);
            // 
            // ImportScanFromFileBtn
            // 
            this.ImportScanFromFileBtn.ButtonText = "Import scan from file";
            this.ImportScanFromFileBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ImportScanFromFileBtn.Name = "ImportScanFromFileBtn";
            this.ImportScanFromFileBtn.Size = new System.Drawing.Size(120, 24);
            this.ImportScanFromFileBtn.TabIndex = 3;
            this.ImportScanFromFileBtn.Click += new System.EventHandler(this.ImportScanFromFileBtn_Click);
            // 
            // DeleteAllScansAndDeviceLogsBtn
            // 
            this.DeleteAllScansAndDeviceLogsBtn.ButtonText = "Delete all scans and device logs";
            this.DeleteAllScansAndDeviceLogsBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.DeleteAllScansAndDeviceLogsBtn.Name = "DeleteAllScansAndDeviceLogsBtn";
            this.DeleteAllScansAndDeviceLogsBtn.Size = new System.Drawing.Size(120, 24);
            this.DeleteAllScansAndDeviceLogsBtn.TabIndex = 4;
            this.DeleteAllScansAndDeviceLogsBtn.Click += new System.EventHandler(this.DeleteAllScansAndDeviceLogsBtn_Click);
            // 
            // UpdateDeviceTimeBtn
            // 
            this.UpdateDeviceTimeBtn.ButtonText = "Update device time";
            this.UpdateDeviceTimeBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.UpdateDeviceTimeBtn.Name = "UpdateDeviceTimeBtn";
            this.UpdateDeviceTimeBtn.Size = new System.Drawing.Size(120, 24);
            this.UpdateDeviceTimeBtn.TabIndex = 5;
            this.UpdateDeviceTimeBtn.Click += new System.EventHandler(this.UpdateDeviceTimeBtn_Click);
            // 
            // UpdateDatabaseBtn
            // 
            this.UpdateDatabaseBtn.ButtonText = "Update database";
            this.UpdateDatabaseBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.UpdateDatabaseBtn.Name = "UpdateDatabaseBtn";
            this.UpdateDatabaseBtn.Size = new System.Drawing.Size(120, 24);
            this.UpdateDatabaseBtn.TabIndex = 6;
            this.UpdateDatabaseBtn.Click += new System.EventHandler(this.UpdateDatabaseBtn_Click);
            // 
            // DeviceLogViewerTab
            // 
            this.DeviceLogViewerTab.Controls.Add(this.DeviceLogOverviewTree);
            this.DeviceLogViewerTab.Controls.Add(this.ShowDeviceLogsOptionsBox);
            this.DeviceLogViewerTab.Controls.Add(this.ExportDeviceLogToFileBtn);
            this.DeviceLogViewerTab.Controls.Add(this.RefreshDeviceLogOverviewBtn);
            this.DeviceLogViewerTab.Name = "DeviceLogViewerTab";
            this.DeviceLogViewerTab.TabIndex = 2;
            this.DeviceLogViewerTab.Text = "Device log viewer";
            // 
            // DeviceLogOverviewTree
            // 
            this.DeviceLogOverviewTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DeviceLogOverviewTree.HideSelection = false;
            this.DeviceLogOverviewTree.Name = "DeviceLogOverviewTree";
            this.DeviceLogOverviewTree.TabIndex = 0;
            this.DeviceLogOverviewTree.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.DeviceLogOverviewTree_BeforeCheck);
            this.DeviceLogOverviewTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.DeviceLogOverviewTree_AfterCheck);
            this.DeviceLogOverviewTree.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.DeviceLogOverviewTree_NodeMouseDoubleClick);
            // 
            // RefreshDeviceLogOverviewBtn
            // 
            this.RefreshDeviceLogOverviewBtn.ButtonText = "Refresh";
            this.RefreshDeviceLogOverviewBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.RefreshDeviceLogOverviewBtn.Name = "RefreshDeviceLogOverviewBtn";
            this.RefreshDeviceLogOverviewBtn.Size = new System.Drawing.Size(120, 24);
            this.RefreshDeviceLogOverviewBtn.TabIndex = 1;
            this.RefreshDeviceLogOverviewBtn.Click += new System.EventHandler(this.RefreshDeviceLogOverviewBtn_Click);
            // 
            // ExportDeviceLogToFileBtn
            // 
            this.ExportDeviceLogToFileBtn.ButtonText = "Export device log to file";
            this.ExportDeviceLogToFileBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ExportDeviceLogToFileBtn.Enabled = false;
            this.ExportDeviceLogToFileBtn.Name = "ExportDeviceLogToFileBtn";
            this.ExportDeviceLogToFileBtn.Size = new System.Drawing.Size(120, 24);
            this.ExportDeviceLogToFileBtn.TabIndex = 2;
            this.ExportDeviceLogToFileBtn.Click += new System.EventHandler(this.ExportDeviceLogToFileBtn_Click);
            // 
            // ShowDeviceLogsOptionsBox
            // 
            this.ShowDeviceLogsOptionsBox.Controls.Add(this.ShowAllDeviceLogsCheck);
            this.ShowDeviceLogsOptionsBox.Controls.Add(this.ShowNonEmptyOnlyDeviceLogsCheck);
            this.ShowDeviceLogsOptionsBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ShowDeviceLogsOptionsBox.Name = "ShowDeviceLogsOptionsBox";
            this.ShowDeviceLogsOptionsBox.Size = new System.Drawing.Size(160, 48);
            this.ShowDeviceLogsOptionsBox.TabIndex = 3;
            this.ShowDeviceLogsOptionsBox.TabStop = false;
            this.ShowDeviceLogsOptionsBox.Text = "Show device logs";
            // 
            // ShowAllDeviceLogsCheck
            // 
            this.ShowAllDeviceLogsCheck.ButtonText = "All";
            this.ShowAllDeviceLogsCheck.Location = new System.Drawing.Point(6, 22);
            this.ShowAllDeviceLogsCheck.Name = "ShowAllDeviceLogsCheck";
            this.ShowAllDeviceLogsCheck.Size = new System.Drawing.Size(72, 16);
            this.ShowAllDeviceLogsCheck.TabIndex = 0;
            this.ShowAllDeviceLogsCheck.ValueChanged += new System.EventHandler(this.ShowAllDeviceLogsCheck_ValueChanged);
            // 
            // ShowNonEmptyOnlyDeviceLogsCheck
            // 
            this.ShowNonEmptyOnlyDeviceLogsCheck.ButtonText = "Non-empty only";
            this.ShowNonEmptyOnlyDeviceLogsCheck.Location = new System.Drawing.Point(82, 22);
            this.ShowNonEmptyOnlyDeviceLogsCheck.Name = "ShowNonEmptyOnlyDeviceLogsCheck";
            this.ShowNonEmptyOnlyDeviceLogsCheck.Size = new System.Drawing.Size(72, 16);
            this.ShowNonEmptyOnlyDeviceLogsCheck.TabIndex = 1;
            this.ShowNonEmptyOnlyDeviceLogsCheck.ValueChanged += new System.EventHandler(this.ShowNonEmptyOnlyDeviceLogsCheck_ValueChanged);
            // 
            // YourPCDetailsGrid
            // 
            this.YourPCDetailsGrid.ActiveReadonly = true;
            this.YourPCDetailsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.YourPCDetailsGrid.Name = "YourPCDetailsGrid";
            this.YourPCDetailsGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.YourPCDetailsGrid.TabIndex = 0;
            this.YourPCDetailsGrid.ToolbarVisible = false;
            // 
            // ScanDetailsGrid
            // 
            this.ScanDetailsGrid.ActiveReadonly = true;
            this.ScanDetailsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ScanDetailsGrid.Name = "ScanDetailsGrid";
            this.ScanDetailsGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.ScanDetailsGrid.TabIndex = 1;
            this.ScanDetailsGrid.ToolbarVisible = false;
            this.ScanDetailsGrid.Visible = false;
            // 
            // DeviceLogDetailsGrid
            // 
            this.DeviceLogDetailsGrid.ActiveReadonly = true;
            this.DeviceLogDetailsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DeviceLogDetailsGrid.Name = "DeviceLogDetailsGrid";
            this.DeviceLogDetailsGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.DeviceLogDetailsGrid.TabIndex = 2;
            this.DeviceLogDetailsGrid.ToolbarVisible = false;
            this.DeviceLogDetailsGrid.Visible = false;
            // 
            // YourPCContentGrid
            // 
            this.YourPCContentGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.YourPCContentGrid.Name = "YourPCContentGrid";
            this.YourPCContentGrid.TabIndex = 0;
            this.YourPCContentGrid.LineDoubleClick += new PelvoLia.StringTable.dLineEventHandler(this.YourPCContentGrid_LineDoubleClick);
            this.YourPCContentGrid.ColumnLineClick += new PelvoLia.StringTable.dColumnEventHandler(this.YourPCContentGrid_ColumnLineClick);
            // 
            // ScanContentGrid
            // 
            this.ScanContentGrid.ActiveReadonly = true;
            this.ScanContentGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ScanContentGrid.Name = "ScanContentGrid";
            this.ScanContentGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.ScanContentGrid.TabIndex = 1;
            this.ScanContentGrid.ToolbarVisible = false;
            this.ScanContentGrid.Visible = false;
            // 
            // DeviceLogContentGrid
            // 
            this.DeviceLogContentGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DeviceLogContentGrid.Name = "DeviceLogContentGrid";
            this.DeviceLogContentGrid.TabIndex = 2;
            this.DeviceLogContentGrid.Visible = false;
            // 
            // cNavigator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LeftRightSplitContainer);
            this.Name = "cNavigator";
            this.Size = new System.Drawing.Size(640, 480);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cNavigator_KeyUp);
            this.LeftRightSplitContainer.Panel1.ResumeLayout(false);
            this.LeftRightSplitContainer.Panel2.ResumeLayout(false);
            this.LeftRightSplitContainer.ResumeLayout(false);
            this.Left_TopBottomSplitContainer.Panel1.ResumeLayout(false);
            this.Left_TopBottomSplitContainer.Panel2.ResumeLayout(false);
            this.Left_TopBottomSplitContainer.ResumeLayout(false);
            this.DeviceTabControl.ResumeLayout(false);
            this.YourPCTab.ResumeLayout(false);
            this.ScanViewerTab.ResumeLayout(false);
            this.DeviceLogViewerTab.ResumeLayout(false);
            this.ShowFilesOptionsBox.ResumeLayout(false);
            this.ShowDeviceLogsOptionsBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
