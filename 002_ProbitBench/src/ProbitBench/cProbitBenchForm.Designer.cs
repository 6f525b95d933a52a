namespace ProbitBench
{
	public partial class cProbitBenchForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cProbitBenchForm));
			this.StatusBar = new System.Windows.Forms.StatusStrip();
			this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.ChecksumErrorStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.ProbitCommandsStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.ProbitClosedCallsStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.MenuBar = new System.Windows.Forms.MenuStrip();
			this.FileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.GoOfflineMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.KNXOptionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ImportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.QuitSplit = new System.Windows.Forms.ToolStripSeparator();
			this.QuitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.NavigatorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ShowNavigatorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SequencesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ShowSequencesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SimulatorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ShowSimulatorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SnifferMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ShowSnifferMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.BitscopeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ShowBitscopeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MediatorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MediatorAddressSelectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ShowMediatorAddressSelectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MediatorGearArcPowerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ShowMediatorGearArcPowerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MediatorGearConfigurationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ShowMediatorGearConfigurationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MediatorGearQueryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ShowMediatorGearQueryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MediatorGearSpecialMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ShowMediatorGearSpecialMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MediatorGearMemoryAccessMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ShowMediatorGearMemoryAccessMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.colourToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.EULAMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.InfoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.TabPanel = new PelvoLia.TabPanel.cTabPanel();
			this.OpenFileDlg = new System.Windows.Forms.OpenFileDialog();
			this.StatusBar.SuspendLayout();
			this.MenuBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// StatusBar
			// 
			this.StatusBar.BackColor = System.Drawing.Color.FromArgb(212, 208, 200);
			this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.StatusLabel,
				this.ChecksumErrorStatus,
				this.ProbitCommandsStatus,
				this.ProbitClosedCallsStatus});
			this.StatusBar.Location = new System.Drawing.Point(0, 431);
			this.StatusBar.Name = "StatusBar";
			this.StatusBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.StatusBar.Size = new System.Drawing.Size(634, 22);
			this.StatusBar.TabIndex = 0;
			// 
			// StatusLabel
			// 
			this.StatusLabel.Name = "StatusLabel";
			this.StatusLabel.Size = new System.Drawing.Size(0, 17);
			// 
			// ChecksumErrorStatus
			// 
			this.ChecksumErrorStatus.Name = "ChecksumErrorStatus";
			this.ChecksumErrorStatus.Size = new System.Drawing.Size(0, 17);
			// 
			// ProbitCommandsStatus
			// 
			this.ProbitCommandsStatus.Name = "ProbitCommandsStatus";
			this.ProbitCommandsStatus.Size = new System.Drawing.Size(0, 17);
			// 
			// ProbitClosedCallsStatus
			// 
			this.ProbitClosedCallsStatus.Name = "ProbitClosedCallsStatus";
			this.ProbitClosedCallsStatus.Size = new System.Drawing.Size(0, 17);
			// 
			// MenuBar
			// 
			this.MenuBar.BackColor = System.Drawing.Color.FromArgb(212, 208, 200);
			this.MenuBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.FileMenuItem,
				this.NavigatorMenuItem,
				this.SequencesMenuItem,
				this.SimulatorMenuItem,
				this.SnifferMenuItem,
				this.BitscopeMenuItem,
				this.MediatorMenuItem,
				this.HelpMenuItem});
			this.MenuBar.Location = new System.Drawing.Point(0, 0);
			this.MenuBar.Name = "MenuBar";
			this.MenuBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.MenuBar.Size = new System.Drawing.Size(634, 24);
			this.MenuBar.TabIndex = 1;
			this.MenuBar.Paint += new System.Windows.Forms.PaintEventHandler(this.MenuBar_Paint);
			// 
			// FileMenuItem
			// 
			this.FileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.GoOfflineMenuItem,
				this.KNXOptionsMenuItem,
				this.ImportMenuItem,
				this.QuitSplit,
				this.QuitMenuItem});
			this.FileMenuItem.Name = "FileMenuItem";
			this.FileMenuItem.Size = new System.Drawing.Size(37, 20);
			this.FileMenuItem.Text = "File";
			// 
			// GoOfflineMenuItem
			// 
			this.GoOfflineMenuItem.Name = "GoOfflineMenuItem";
			this.GoOfflineMenuItem.Size = new System.Drawing.Size(146, 22);
			this.GoOfflineMenuItem.Text = "Go offline";
			this.GoOfflineMenuItem.ToolTipText = "ProbitBench goes offline, which enables the import function.";
			this.GoOfflineMenuItem.Click += new System.EventHandler(this.GoOfflineMenuItem_Click);
			// 
			// KNXOptionsMenuItem
			// 
			this.KNXOptionsMenuItem.Name = "KNXOptionsMenuItem";
			this.KNXOptionsMenuItem.Size = new System.Drawing.Size(146, 22);
			this.KNXOptionsMenuItem.Text = "KNX interface";
			this.KNXOptionsMenuItem.Click += new System.EventHandler(this.KNXOptionsMenuItem_Click);
			// 
			// ImportMenuItem
			// 
			this.ImportMenuItem.Name = "ImportMenuItem";
			this.ImportMenuItem.Size = new System.Drawing.Size(146, 22);
			this.ImportMenuItem.Text = "Import";
			this.ImportMenuItem.ToolTipText = "Import a log file. Only available in offline mode.";
			this.ImportMenuItem.Click += new System.EventHandler(this.ImportMenuItem_Click);
			// 
			// QuitSplit
			// 
			this.QuitSplit.Name = "QuitSplit";
			this.QuitSplit.Size = new System.Drawing.Size(143, 6);
			// 
			// QuitMenuItem
			// 
			this.QuitMenuItem.Name = "QuitMenuItem";
			this.QuitMenuItem.Size = new System.Drawing.Size(146, 22);
			this.QuitMenuItem.Text = "Quit";
			this.QuitMenuItem.ToolTipText = "Quits the ProbitBench application.";
			this.QuitMenuItem.Click += new System.EventHandler(this.QuitMenuItem_Click);
			// 
			// NavigatorMenuItem
			// 
			this.NavigatorMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ShowNavigatorMenuItem});
			this.NavigatorMenuItem.Name = "NavigatorMenuItem";
			this.NavigatorMenuItem.Size = new System.Drawing.Size(71, 20);
			this.NavigatorMenuItem.Text = "Navigator";
			// 
			// ShowNavigatorMenuItem
			// 
			this.ShowNavigatorMenuItem.Name = "ShowNavigatorMenuItem";
			this.ShowNavigatorMenuItem.Size = new System.Drawing.Size(152, 22);
			this.ShowNavigatorMenuItem.Text = "Show";
			// 
			// SequencesMenuItem
			// 
			this.SequencesMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ShowSequencesMenuItem});
			this.SequencesMenuItem.Name = "SequencesMenuItem";
			this.SequencesMenuItem.Size = new System.Drawing.Size(75, 20);
			this.SequencesMenuItem.Text = "Sequences";
			// 
			// ShowSequencesMenuItem
			// 
			this.ShowSequencesMenuItem.Name = "ShowSequencesMenuItem";
			this.ShowSequencesMenuItem.Size = new System.Drawing.Size(152, 22);
			this.ShowSequencesMenuItem.Text = "Show";
			// 
			// SimulatorMenuItem
			// 
			this.SimulatorMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ShowSimulatorMenuItem});
			this.SimulatorMenuItem.Name = "SimulatorMenuItem";
			this.SimulatorMenuItem.Size = new System.Drawing.Size(70, 20);
			this.SimulatorMenuItem.Text = "Simulator";
			// 
			// ShowSimulatorMenuItem
			// 
			this.ShowSimulatorMenuItem.Name = "ShowSimulatorMenuItem";
			this.ShowSimulatorMenuItem.Size = new System.Drawing.Size(103, 22);
			this.ShowSimulatorMenuItem.Text = "Show";
			// 
			// SnifferMenuItem
			// 
			this.SnifferMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ShowSnifferMenuItem});
			this.SnifferMenuItem.Name = "SnifferMenuItem";
			this.SnifferMenuItem.Size = new System.Drawing.Size(53, 20);
			this.SnifferMenuItem.Text = "Sniffer";
			// 
			// ShowSnifferMenuItem
			// 
			this.ShowSnifferMenuItem.Name = "ShowSnifferMenuItem";
			this.ShowSnifferMenuItem.Size = new System.Drawing.Size(103, 22);
			this.ShowSnifferMenuItem.Text = "Show";
			// 
			// BitscopeMenuItem
			// 
			this.BitscopeMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ShowBitscopeMenuItem});
			this.BitscopeMenuItem.Name = "BitscopeMenuItem";
			this.BitscopeMenuItem.Size = new System.Drawing.Size(64, 20);
			this.BitscopeMenuItem.Text = "Bitscope";
			// 
			// ShowBitscopeMenuItem
			// 
			this.ShowBitscopeMenuItem.Name = "ShowBitscopeMenuItem";
			this.ShowBitscopeMenuItem.Size = new System.Drawing.Size(103, 22);
			this.ShowBitscopeMenuItem.Text = "Show";
			// 
			// MediatorMenuItem
			// 
			this.MediatorMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.MediatorAddressSelectionMenuItem,
				this.MediatorGearArcPowerMenuItem,
				this.MediatorGearConfigurationMenuItem,
				this.MediatorGearQueryMenuItem,
				this.MediatorGearSpecialMenuItem,
				this.MediatorGearMemoryAccessMenuItem,
				this.colourToolStripMenuItem});
			this.MediatorMenuItem.Name = "MediatorMenuItem";
			this.MediatorMenuItem.Size = new System.Drawing.Size(67, 20);
			this.MediatorMenuItem.Text = "Mediator";
			// 
			// MediatorAddressSelectionMenuItem
			// 
			this.MediatorAddressSelectionMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ShowMediatorAddressSelectionMenuItem});
			this.MediatorAddressSelectionMenuItem.Name = "MediatorAddressSelectionMenuItem";
			this.MediatorAddressSelectionMenuItem.Size = new System.Drawing.Size(223, 22);
			this.MediatorAddressSelectionMenuItem.Text = "Address Selection";
			// 
			// ShowMediatorAddressSelectionMenuItem
			// 
			this.ShowMediatorAddressSelectionMenuItem.Name = "ShowMediatorAddressSelectionMenuItem";
			this.ShowMediatorAddressSelectionMenuItem.Size = new System.Drawing.Size(103, 22);
			this.ShowMediatorAddressSelectionMenuItem.Text = "Show";
			// 
			// MediatorGearArcPowerMenuItem
			// 
			this.MediatorGearArcPowerMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ShowMediatorGearArcPowerMenuItem});
			this.MediatorGearArcPowerMenuItem.Name = "MediatorGearArcPowerMenuItem";
			this.MediatorGearArcPowerMenuItem.Size = new System.Drawing.Size(223, 22);
			this.MediatorGearArcPowerMenuItem.Text = "Arc Power Commands";
			// 
			// ShowMediatorGearArcPowerMenuItem
			// 
			this.ShowMediatorGearArcPowerMenuItem.Name = "ShowMediatorGearArcPowerMenuItem";
			this.ShowMediatorGearArcPowerMenuItem.Size = new System.Drawing.Size(103, 22);
			this.ShowMediatorGearArcPowerMenuItem.Text = "Show";
			// 
			// MediatorGearConfigurationMenuItem
			// 
			this.MediatorGearConfigurationMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ShowMediatorGearConfigurationMenuItem});
			this.MediatorGearConfigurationMenuItem.Name = "MediatorGearConfigurationMenuItem";
			this.MediatorGearConfigurationMenuItem.Size = new System.Drawing.Size(223, 22);
			this.MediatorGearConfigurationMenuItem.Text = "Configuration Commands";
			// 
			// ShowMediatorGearConfigurationMenuItem
			// 
			this.ShowMediatorGearConfigurationMenuItem.Name = "ShowMediatorGearConfigurationMenuItem";
			this.ShowMediatorGearConfigurationMenuItem.Size = new System.Drawing.Size(103, 22);
			this.ShowMediatorGearConfigurationMenuItem.Text = "Show";
			// 
			// MediatorGearQueryMenuItem
			// 
			this.MediatorGearQueryMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ShowMediatorGearQueryMenuItem});
			this.MediatorGearQueryMenuItem.Name = "MediatorGearQueryMenuItem";
			this.MediatorGearQueryMenuItem.Size = new System.Drawing.Size(223, 22);
			this.MediatorGearQueryMenuItem.Text = "Query Commands";
			// 
			// ShowMediatorGearQueryMenuItem
			// 
			this.ShowMediatorGearQueryMenuItem.Name = "ShowMediatorGearQueryMenuItem";
			this.ShowMediatorGearQueryMenuItem.Size = new System.Drawing.Size(103, 22);
			this.ShowMediatorGearQueryMenuItem.Text = "Show";
			// 
			// MediatorGearSpecialMenuItem
			// 
			this.MediatorGearSpecialMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ShowMediatorGearSpecialMenuItem});
			this.MediatorGearSpecialMenuItem.Name = "MediatorGearSpecialMenuItem";
			this.MediatorGearSpecialMenuItem.Size = new System.Drawing.Size(223, 22);
			this.MediatorGearSpecialMenuItem.Text = "Special Commands";
			// 
			// ShowMediatorGearSpecialMenuItem
			// 
			this.ShowMediatorGearSpecialMenuItem.Name = "ShowMediatorGearSpecialMenuItem";
			this.ShowMediatorGearSpecialMenuItem.Size = new System.Drawing.Size(103, 22);
			this.ShowMediatorGearSpecialMenuItem.Text = "Show";
			// 
			// MediatorGearMemoryAccessMenuItem
			// 
			this.MediatorGearMemoryAccessMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ShowMediatorGearMemoryAccessMenuItem});
			this.MediatorGearMemoryAccessMenuItem.Name = "MediatorGearMemoryAccessMenuItem";
			this.MediatorGearMemoryAccessMenuItem.Size = new System.Drawing.Size(223, 22);
			this.MediatorGearMemoryAccessMenuItem.Text = "Memory Access Commands";
			// 
			// ShowMediatorGearMemoryAccessMenuItem
			// 
			this.ShowMediatorGearMemoryAccessMenuItem.Name = "ShowMediatorGearMemoryAccessMenuItem";
			this.ShowMediatorGearMemoryAccessMenuItem.Size = new System.Drawing.Size(103, 22);
			this.ShowMediatorGearMemoryAccessMenuItem.Text = "Show";
			// 
			// colourToolStripMenuItem
			// 
			this.colourToolStripMenuItem.Name = "colourToolStripMenuItem";
			this.colourToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
			this.colourToolStripMenuItem.Text = "Colour";
			this.colourToolStripMenuItem.Click += new System.EventHandler(this.colourToolStripMenuItem_Click);
			// 
			// HelpMenuItem
			// 
			this.HelpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.EULAMenuItem,
				this.InfoMenuItem});
			this.HelpMenuItem.Name = "HelpMenuItem";
			this.HelpMenuItem.Size = new System.Drawing.Size(44, 20);
			this.HelpMenuItem.Text = "Help";
			// 
			// EULAMenuItem
			// 
			this.EULAMenuItem.Name = "EULAMenuItem";
			this.EULAMenuItem.Size = new System.Drawing.Size(225, 22);
			this.EULAMenuItem.Text = "End User Licence Agreement";
			this.EULAMenuItem.Click += new System.EventHandler(this.EULAMenuItem_Click);
			// 
			// InfoMenuItem
			// 
			this.InfoMenuItem.Name = "InfoMenuItem";
			this.InfoMenuItem.Size = new System.Drawing.Size(225, 22);
			this.InfoMenuItem.Text = "Information";
			this.InfoMenuItem.Click += new System.EventHandler(this.InfoMenuItem_Click);
			// 
			// TabPanel
			// 
			this.TabPanel.ActiveColor = System.Drawing.Color.Black;
			this.TabPanel.ActiveFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
			this.TabPanel.ActiveTab = -1;
			this.TabPanel.ActiveTabHeight = 36;
			this.TabPanel.ActiveTabOverlap = true;
			this.TabPanel.ActiveTabOverlapWidth = 5;
			this.TabPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.TabPanel.BackColor = System.Drawing.Color.Transparent;
			this.TabPanel.Content = null;
			this.TabPanel.DrawContentBackgroundEnable = false;
			this.TabPanel.Location = new System.Drawing.Point(0, 101);
			this.TabPanel.MinimumSize = new System.Drawing.Size(0, 18);
			this.TabPanel.Name = "TabPanel";
			this.TabPanel.PanelOffset = 0;
			this.TabPanel.Size = new System.Drawing.Size(634, 327);
			this.TabPanel.TabIndex = 2;
			this.TabPanel.TabOffset = -1;
			this.TabPanel.TabWidth = 110;
			this.TabPanel.UnselectedColor = System.Drawing.Color.Black;
			this.TabPanel.UnselectedFont = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold);
			this.TabPanel.UnselectedTabHeight = 28;
			this.TabPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cProbitBenchForm_MouseClick);
			this.TabPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cProbitBenchForm_MouseDown);
			this.TabPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.cProbitBenchForm_MouseMove);
			this.TabPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cProbitBenchForm_MouseUp);
			// 
			// cProbitBenchForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(634, 453);
			this.Controls.Add(this.TabPanel);
			this.Controls.Add(this.StatusBar);
			this.Controls.Add(this.MenuBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(0, 0);
			this.MainMenuStrip = this.MenuBar;
			this.Name = "cProbitBenchForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ProbitBench";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProbitBenchForm_FormClosing);
			this.Load += new System.EventHandler(this.ProbitBenchForm_Load);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cProbitBenchForm_MouseClick);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cProbitBenchForm_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.cProbitBenchForm_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cProbitBenchForm_MouseUp);
			this.StatusBar.ResumeLayout(false);
			this.StatusBar.PerformLayout();
			this.MenuBar.ResumeLayout(false);
			this.MenuBar.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.StatusStrip StatusBar;
		private System.Windows.Forms.MenuStrip MenuBar;
		private System.Windows.Forms.ToolStripMenuItem FileMenuItem;
		private System.Windows.Forms.ToolStripMenuItem GoOfflineMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ImportMenuItem;
		private System.Windows.Forms.ToolStripSeparator QuitSplit;
		private System.Windows.Forms.ToolStripMenuItem QuitMenuItem;
		private System.Windows.Forms.ToolStripStatusLabel StatusLabel;
		private PelvoLia.TabPanel.cTabPanel TabPanel;
		private System.Windows.Forms.ToolStripMenuItem SnifferMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ShowSnifferMenuItem;
		private System.Windows.Forms.ToolStripMenuItem BitscopeMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ShowBitscopeMenuItem;
		private System.Windows.Forms.ToolStripMenuItem MediatorMenuItem;
		private System.Windows.Forms.ToolStripMenuItem HelpMenuItem;
		private System.Windows.Forms.ToolStripMenuItem MediatorGearArcPowerMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SequencesMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ShowSequencesMenuItem;
		private System.Windows.Forms.ToolStripMenuItem InfoMenuItem;
		private System.Windows.Forms.OpenFileDialog OpenFileDlg;
		private System.Windows.Forms.ToolStripMenuItem MediatorGearConfigurationMenuItem;
		private System.Windows.Forms.ToolStripMenuItem MediatorGearQueryMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ShowMediatorGearArcPowerMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ShowMediatorGearConfigurationMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ShowMediatorGearQueryMenuItem;
		private System.Windows.Forms.ToolStripMenuItem MediatorGearSpecialMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ShowMediatorGearSpecialMenuItem;
		private System.Windows.Forms.ToolStripMenuItem MediatorGearMemoryAccessMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ShowMediatorGearMemoryAccessMenuItem;
		private System.Windows.Forms.ToolStripMenuItem MediatorAddressSelectionMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ShowMediatorAddressSelectionMenuItem;
		private System.Windows.Forms.ToolStripMenuItem EULAMenuItem;
		private System.Windows.Forms.ToolStripMenuItem NavigatorMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ShowNavigatorMenuItem;
		private System.Windows.Forms.ToolStripMenuItem colourToolStripMenuItem;
		private System.Windows.Forms.ToolStripStatusLabel ChecksumErrorStatus;
		private System.Windows.Forms.ToolStripMenuItem SimulatorMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ShowSimulatorMenuItem;
		private System.Windows.Forms.ToolStripStatusLabel ProbitCommandsStatus;
		private System.Windows.Forms.ToolStripStatusLabel ProbitClosedCallsStatus;
		private System.Windows.Forms.ToolStripMenuItem KNXOptionsMenuItem;
	}
}
