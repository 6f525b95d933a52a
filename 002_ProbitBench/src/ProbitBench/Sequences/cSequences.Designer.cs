namespace ProbitBench.Sequences
{
    internal partial class cSequences : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Builds the control tree; layout is suspended until every child is added, then resumed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.SelectLabel = new System.Windows.Forms.Label();
            this.DLLSetSelectBox = new System.Windows.Forms.ComboBox();
            this.DummyPanel = new System.Windows.Forms.Panel();
            this.TestsequencesTree = new PelvoLia.TriStateTreeView.cTriStateTreeView();
            this.PropertyGrid = new SkinDesign.PelvoLia.PropertyGrid.cPropertyGrid();
            this.GridView = new PelvoLia.StringTable.cStringTable();
            this.SearchGroupBox = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.SearchForTextBox = new System.Windows.Forms.TextBox();
            this.PrevSearchBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.NextSearchBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.SearchTextBox = new System.Windows.Forms.TextBox();
            this.ErrorGroupBox = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.PrevErrorBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.NextErrorBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.ErrorTextBox = new System.Windows.Forms.TextBox();
            this.OptionsBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.StartBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.TestStatusBox = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.cProgressBar1 = new SkinDesign.PelvoLia.ProgressBar.cProgressBar();
            this.CopyBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.ClearBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.DummyPanel.SuspendLayout();
            this.SearchGroupBox.SuspendLayout();
            this.ErrorGroupBox.SuspendLayout();
            this.TestStatusBox.SuspendLayout();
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
            this.splitContainer.Panel1MinSize = 200;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.DummyPanel);
            this.splitContainer.Panel2MinSize = 120;
            this.splitContainer.Size = new System.Drawing.Size(794, 422);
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
            this.splitContainer1.Panel1.Controls.Add(this.SelectLabel);
            this.splitContainer1.Panel1.Controls.Add(this.DLLSetSelectBox);
            this.splitContainer1.Panel1.Controls.Add(this.TestsequencesTree);
            this.splitContainer1.Panel1MinSize = SPLIT_WIDTH;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.PropertyGrid);
            this.splitContainer1.Size = new System.Drawing.Size(250, 422);
            this.splitContainer1.SplitterDistance = SPLIT_WIDTH;
            this.splitContainer1.SplitterIncrement = 5;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 0;
            // 
            // SelectLabel
            // 
            this.SelectLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.SelectLabel.AutoEllipsis = true;
            this.SelectLabel.BackColor = System.Drawing.Color.LightCoral;
            this.SelectLabel.ForeColor = System.Drawing.Color.Black;
            this.SelectLabel.Location = new System.Drawing.Point(1, 1);
            this.SelectLabel.Name = "SelectLabel";
            this.SelectLabel.Size = new System.Drawing.Size(232, 19);
            this.SelectLabel.TabIndex = 0;
            this.SelectLabel.Text = "Please select a test sequence set";
            this.SelectLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SelectLabel.Click += new System.EventHandler(this.SelectLabel_Click);
            // 
            // DLLSetSelectBox
            // 
            this.DLLSetSelectBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.DLLSetSelectBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DLLSetSelectBox.FormattingEnabled = true;
            this.DLLSetSelectBox.Location = new System.Drawing.Point(0, 0);
            this.DLLSetSelectBox.MaxDropDownItems = 64;
            this.DLLSetSelectBox.Name = "DLLSetSelectBox";
            this.DLLSetSelectBox.Size = new System.Drawing.Size(250, 21);
            this.DLLSetSelectBox.TabIndex = 1;
            this.DLLSetSelectBox.SelectedIndexChanged += new System.EventHandler(this.DLLSetSelectBox_SelectedIndexChanged);
            this.DLLSetSelectBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DLLSetSelectBox_KeyPress);
            this.DLLSetSelectBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DLLSetSelectBox_KeyUp);
            // 
            // DummyPanel
            // 
            this.DummyPanel.Controls.Add(this.GridView);
            this.DummyPanel.Controls.Add(this.SearchGroupBox);
            this.DummyPanel.Controls.Add(this.ErrorGroupBox);
            this.DummyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DummyPanel.Location = new System.Drawing.Point(0, 0);
            this.DummyPanel.Name = "DummyPanel";
            this.DummyPanel.Size = new System.Drawing.Size(542, 422);
            this.DummyPanel.TabIndex = 7;
            // 
            // TestsequencesTree
            // 
            this.TestsequencesTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TestsequencesTree.Checkable = true;
            this.TestsequencesTree.CheckSizeOffset = 2;
            this.TestsequencesTree.FirstLevelCheckOnly = false;
            this.TestsequencesTree.HideSelection = false;
            this.TestsequencesTree.ImageIndex = 1;
            this.TestsequencesTree.Location = new System.Drawing.Point(0, 23);
            this.TestsequencesTree.Name = "TestsequencesTree";
            this.TestsequencesTree.SelectedImageIndex = 1;
            this.TestsequencesTree.Size = new System.Drawing.Size(250, 217);
            this.TestsequencesTree.TabIndex = 2;
            this.TestsequencesTree.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cSequences_KeyUp);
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
            this.GridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.GridView.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.GridView.BackColor = System.Drawing.Color.Transparent;
            this.GridView.CausesValidation = false;
            this.GridView.ChildSelectedColor = System.Drawing.SystemColors.ActiveCaption;
            this.GridView.ChildSelectedTextColor = System.Drawing.Color.White;
            this.GridView.ColumnHighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.GridView.Location = new System.Drawing.Point(0, 0);
            this.GridView.Margin = new System.Windows.Forms.Padding(2);
            this.GridView.MinimumSize = new System.Drawing.Size(45, 38);
            this.GridView.MultiSelect = true;
            this.GridView.Name = "GridView";
            this.GridView.RingMode = true;
            this.GridView.RingWidth = 2;
            this.GridView.Scale = 1F;
            this.GridView.SelectedColor = System.Drawing.SystemColors.ActiveCaption;
            this.GridView.SelectedTextColor = System.Drawing.Color.White;
            this.GridView.Size = new System.Drawing.Size(542, 376);
            this.GridView.TabIndex = 0;
            this.GridView.UpdateLimiterDuration = 100;
            this.GridView.SelectionChanged += new PelvoLia.StringTable.dSelectionChangedEventHandler(this.GridView_SelectionChanged);
            this.GridView.LineDoubleClick += new PelvoLia.StringTable.dLineEventHandler(this.GridView_LineDoubleClick);
            this.GridView.ColumnLineClick += new PelvoLia.StringTable.dColumnEventHandler(this.GridView_ColumnLineClick);
            this.GridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cSequences_KeyUp);
            // 
            // SearchGroupBox
            // 
            this.SearchGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.SearchGroupBox.ClipBoxLength = 7;
            this.SearchGroupBox.Controls.Add(this.SearchForTextBox);
            this.SearchGroupBox.Controls.Add(this.PrevSearchBtn);
            this.SearchGroupBox.Controls.Add(this.NextSearchBtn);
            this.SearchGroupBox.Controls.Add(this.SearchTextBox);
            this.SearchGroupBox.FullBoxDrawing = true;
            this.SearchGroupBox.Location = new System.Drawing.Point(0, 378);
            this.SearchGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.SearchGroupBox.MinimumSize = new System.Drawing.Size(16, 8);
            this.SearchGroupBox.Name = "SearchGroupBox";
            this.SearchGroupBox.Size = new System.Drawing.Size(MINIMUM_HEIGHT, 44);
            this.SearchGroupBox.TabIndex = 5;
            this.SearchGroupBox.TabStop = false;
            this.SearchGroupBox.Text = "Search for";
            this.SearchGroupBox.TitleMiddlePosition = false;
            this.SearchGroupBox.TitleVerticalOffset = 0;
            // 
            // SearchForTextBox
            // 
            this.SearchForTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.SearchForTextBox.Location = new System.Drawing.Point(6, 16);
            this.SearchForTextBox.Name = "SearchForTextBox";
            this.SearchForTextBox.Size = new System.Drawing.Size(94, 20);
            this.SearchForTextBox.TabIndex = 3;
            this.SearchForTextBox.Leave += new System.EventHandler(this.SearchForTextBox_Leave);
            this.SearchForTextBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SearchForTextBox_PreviewKeyDown);
            // 
            // PrevSearchBtn
            // 
            this.PrevSearchBtn.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            this.PrevSearchBtn.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            this.PrevSearchBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PrevSearchBtn.BackColor = System.Drawing.Color.Transparent;
            this.PrevSearchBtn.ButtonText = "<<";
            this.PrevSearchBtn.ChangeCheckStateOnClick = true;
            this.PrevSearchBtn.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.Inclined;
            this.PrevSearchBtn.Checked = false;
            this.PrevSearchBtn.CheckSizeOffset = 0;
            this.PrevSearchBtn.Clickable = true;
            this.PrevSearchBtn.EnableCheckability = false;
            this.PrevSearchBtn.EnableHoverAnimation = false;
            this.PrevSearchBtn.EnableMouseButtonActionByKey = true;
            this.PrevSearchBtn.FontSizeScale = 1F;
            this.PrevSearchBtn.HoverAnimationRate = 30;
            this.PrevSearchBtn.IsVirtualDisabled = false;
            this.PrevSearchBtn.Location = new System.Drawing.Point(105, 15);
            this.PrevSearchBtn.Margin = new System.Windows.Forms.Padding(2);
            this.PrevSearchBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Preceding;
            this.PrevSearchBtn.MediaSymbolYOffset = 0;
            this.PrevSearchBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.PrevSearchBtn.Name = "PrevSearchBtn";
            this.PrevSearchBtn.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            this.PrevSearchBtn.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            this.PrevSearchBtn.NotOKCheckedColorStart = System.Drawing.Color.Red;
            this.PrevSearchBtn.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            this.PrevSearchBtn.OKCheckedColorStart = System.Drawing.Color.Green;
            this.PrevSearchBtn.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            this.PrevSearchBtn.ProgressAnimationRate = 4;
            this.PrevSearchBtn.ShowFocus = true;
            this.PrevSearchBtn.ShowProgressAnimation = false;
            this.PrevSearchBtn.ShowProgressAnimationVertical = false;
            this.PrevSearchBtn.Size = new System.Drawing.Size(60, 24);
            this.PrevSearchBtn.TabIndex = 0;
            this.PrevSearchBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.PrevSearchBtn.TextFormatFlags = System.Drawing.StringFormatFlags.NoWrap;
            this.PrevSearchBtn.TextMargin = 4;
            this.PrevSearchBtn.TextXOffset = 0;
            this.PrevSearchBtn.TextYOffset = 0;
            this.PrevSearchBtn.Click += new System.EventHandler(this.PrevSearchBtn_Click);
            this.PrevSearchBtn.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cSequences_KeyUp);
            // 
            // NextSearchBtn
            // 
            this.NextSearchBtn.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            this.NextSearchBtn.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            this.NextSearchBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.NextSearchBtn.BackColor = System.Drawing.Color.Transparent;
            this.NextSearchBtn.ButtonText = ">>";
            this.NextSearchBtn.ChangeCheckStateOnClick = true;
            this.NextSearchBtn.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.Inclined;
            this.NextSearchBtn.Checked = false;
            this.NextSearchBtn.CheckSizeOffset = 0;
            this.NextSearchBtn.Clickable = true;
            this.NextSearchBtn.EnableCheckability = false;
            this.NextSearchBtn.EnableHoverAnimation = false;
            this.NextSearchBtn.EnableMouseButtonActionByKey = true;
            this.NextSearchBtn.FontSizeScale = 1F;
            this.NextSearchBtn.HoverAnimationRate = 30;
            this.NextSearchBtn.IsVirtualDisabled = false;
            this.NextSearchBtn.Location = new System.Drawing.Point(255, 15);
            this.NextSearchBtn.Margin = new System.Windows.Forms.Padding(2);
            this.NextSearchBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Preceding;
            this.NextSearchBtn.MediaSymbolYOffset = 0;
            this.NextSearchBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.NextSearchBtn.Name = "NextSearchBtn";
            this.NextSearchBtn.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            this.NextSearchBtn.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            this.NextSearchBtn.NotOKCheckedColorStart = System.Drawing.Color.Red;
            this.NextSearchBtn.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            this.NextSearchBtn.OKCheckedColorStart = System.Drawing.Color.Green;
            this.NextSearchBtn.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            this.NextSearchBtn.ProgressAnimationRate = 4;
            this.NextSearchBtn.ShowFocus = true;
            this.NextSearchBtn.ShowProgressAnimation = false;
            this.NextSearchBtn.ShowProgressAnimationVertical = false;
            this.NextSearchBtn.Size = new System.Drawing.Size(60, 24);
            this.NextSearchBtn.TabIndex = 1;
            this.NextSearchBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.NextSearchBtn.TextFormatFlags = System.Drawing.StringFormatFlags.NoWrap;
            this.NextSearchBtn.TextMargin = 4;
            this.NextSearchBtn.TextXOffset = 0;
            this.NextSearchBtn.TextYOffset = 0;
            this.NextSearchBtn.Click += new System.EventHandler(this.NextSearchBtn_Click);
            this.NextSearchBtn.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cSequences_KeyUp);
            // 
            // SearchTextBox
            // 
            this.SearchTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SearchTextBox.Location = new System.Drawing.Point(170, 16);
            this.SearchTextBox.Name = "SearchTextBox";
            this.SearchTextBox.Size = new System.Drawing.Size(80, 20);
            this.SearchTextBox.TabIndex = 2;
            this.SearchTextBox.Leave += new System.EventHandler(this.SearchTextBox_Leave);
            this.SearchTextBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SearchTextBox_PreviewKeyDown);
            // 
            // ErrorGroupBox
            // 
            this.ErrorGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ErrorGroupBox.ClipBoxLength = 7;
            this.ErrorGroupBox.Controls.Add(this.PrevErrorBtn);
            this.ErrorGroupBox.Controls.Add(this.NextErrorBtn);
            this.ErrorGroupBox.Controls.Add(this.ErrorTextBox);
            this.ErrorGroupBox.FullBoxDrawing = true;
            this.ErrorGroupBox.Location = new System.Drawing.Point(322, 378);
            this.ErrorGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.ErrorGroupBox.MinimumSize = new System.Drawing.Size(16, 8);
            this.ErrorGroupBox.Name = "ErrorGroupBox";
            this.ErrorGroupBox.Size = new System.Drawing.Size(220, 44);
            this.ErrorGroupBox.TabIndex = 4;
            this.ErrorGroupBox.TabStop = false;
            this.ErrorGroupBox.Text = "Errors";
            this.ErrorGroupBox.TitleMiddlePosition = false;
            this.ErrorGroupBox.TitleVerticalOffset = 0;
            // 
            // PrevErrorBtn
            // 
            this.PrevErrorBtn.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            this.PrevErrorBtn.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            this.PrevErrorBtn.BackColor = System.Drawing.Color.Transparent;
            this.PrevErrorBtn.ButtonText = "<<";
            this.PrevErrorBtn.ChangeCheckStateOnClick = true;
            this.PrevErrorBtn.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.Inclined;
            this.PrevErrorBtn.Checked = false;
            this.PrevErrorBtn.CheckSizeOffset = 0;
            this.PrevErrorBtn.Clickable = true;
            this.PrevErrorBtn.EnableCheckability = false;
            this.PrevErrorBtn.EnableHoverAnimation = false;
            this.PrevErrorBtn.EnableMouseButtonActionByKey = true;
            this.PrevErrorBtn.FontSizeScale = 1F;
            this.PrevErrorBtn.HoverAnimationRate = 30;
            this.PrevErrorBtn.IsVirtualDisabled = false;
            this.PrevErrorBtn.Location = new System.Drawing.Point(5, 15);
            this.PrevErrorBtn.Margin = new System.Windows.Forms.Padding(2);
            this.PrevErrorBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Preceding;
            this.PrevErrorBtn.MediaSymbolYOffset = 0;
            this.PrevErrorBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.PrevErrorBtn.Name = "PrevErrorBtn";
            this.PrevErrorBtn.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            this.PrevErrorBtn.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            this.PrevErrorBtn.NotOKCheckedColorStart = System.Drawing.Color.Red;
            this.PrevErrorBtn.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            this.PrevErrorBtn.OKCheckedColorStart = System.Drawing.Color.Green;
            this.PrevErrorBtn.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            this.PrevErrorBtn.ProgressAnimationRate = 4;
            this.PrevErrorBtn.ShowFocus = true;
            this.PrevErrorBtn.ShowProgressAnimation = false;
            this.PrevErrorBtn.ShowProgressAnimationVertical = false;
            this.PrevErrorBtn.Size = new System.Drawing.Size(60, 24);
            this.PrevErrorBtn.TabIndex = 0;
            this.PrevErrorBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.PrevErrorBtn.TextFormatFlags = System.Drawing.StringFormatFlags.NoWrap;
            this.PrevErrorBtn.TextMargin = 4;
            this.PrevErrorBtn.TextXOffset = 0;
            this.PrevErrorBtn.TextYOffset = 0;
            this.PrevErrorBtn.Click += new System.EventHandler(this.PrevErrorBtn_Click);
            this.PrevErrorBtn.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cSequences_KeyUp);
            // 
            // NextErrorBtn
            // 
            this.NextErrorBtn.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            this.NextErrorBtn.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            this.NextErrorBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.NextErrorBtn.BackColor = System.Drawing.Color.Transparent;
            this.NextErrorBtn.ButtonText = ">>";
            this.NextErrorBtn.ChangeCheckStateOnClick = true;
            this.NextErrorBtn.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.Inclined;
            this.NextErrorBtn.Checked = false;
            this.NextErrorBtn.CheckSizeOffset = 0;
            this.NextErrorBtn.Clickable = true;
            this.NextErrorBtn.EnableCheckability = false;
            this.NextErrorBtn.EnableHoverAnimation = false;
            this.NextErrorBtn.EnableMouseButtonActionByKey = true;
            this.NextErrorBtn.FontSizeScale = 1F;
            this.NextErrorBtn.HoverAnimationRate = 30;
            this.NextErrorBtn.IsVirtualDisabled = false;
            this.NextErrorBtn.Location = new System.Drawing.Point(155, 15);
            this.NextErrorBtn.Margin = new System.Windows.Forms.Padding(2);
            this.NextErrorBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Preceding;
            this.NextErrorBtn.MediaSymbolYOffset = 0;
            this.NextErrorBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.NextErrorBtn.Name = "NextErrorBtn";
            this.NextErrorBtn.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            this.NextErrorBtn.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            this.NextErrorBtn.NotOKCheckedColorStart = System.Drawing.Color.Red;
            this.NextErrorBtn.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            this.NextErrorBtn.OKCheckedColorStart = System.Drawing.Color.Green;
            this.NextErrorBtn.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            this.NextErrorBtn.ProgressAnimationRate = 4;
            this.NextErrorBtn.ShowFocus = true;
            this.NextErrorBtn.ShowProgressAnimation = false;
            this.NextErrorBtn.ShowProgressAnimationVertical = false;
            this.NextErrorBtn.Size = new System.Drawing.Size(60, 24);
            this.NextErrorBtn.TabIndex = 1;
            this.NextErrorBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.NextErrorBtn.TextFormatFlags = System.Drawing.StringFormatFlags.NoWrap;
            this.NextErrorBtn.TextMargin = 4;
            this.NextErrorBtn.TextXOffset = 0;
            this.NextErrorBtn.TextYOffset = 0;
            this.NextErrorBtn.Click += new System.EventHandler(this.NextErrorBtn_Click);
            this.NextErrorBtn.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cSequences_KeyUp);
            // 
            // ErrorTextBox
            // 
            this.ErrorTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ErrorTextBox.Location = new System.Drawing.Point(70, 16);
            this.ErrorTextBox.Name = "ErrorTextBox";
            this.ErrorTextBox.Size = new System.Drawing.Size(80, 20);
            this.ErrorTextBox.TabIndex = 2;
            this.ErrorTextBox.Leave += new System.EventHandler(this.ErrorTextBox_Leave);
            this.ErrorTextBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ErrorTextBox_PreviewKeyDown);
            // 
            // OptionsBtn
            // 
            this.OptionsBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.OptionsBtn.BackColor = System.Drawing.Color.Transparent;
            this.OptionsBtn.ButtonText = OPTION_TEXT;
            this.OptionsBtn.Clickable = true;
            this.OptionsBtn.EnableHoverAnimation = false;
            this.OptionsBtn.EnableMouseButtonActionByKey = true;
            this.OptionsBtn.FontSizeScale = 1F;
            this.OptionsBtn.HoverAnimationRate = 30;
            this.OptionsBtn.IsVirtualDisabled = false;
            this.OptionsBtn.Location = new System.Drawing.Point(3, 430);
            this.OptionsBtn.Margin = new System.Windows.Forms.Padding(2);
            this.OptionsBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.OptionsBtn.Name = "OptionsBtn";
            this.OptionsBtn.ProgressAnimationRate = 4;
            this.OptionsBtn.ShowFocus = true;
            this.OptionsBtn.ShowProgressAnimation = false;
            this.OptionsBtn.ShowProgressAnimationVertical = false;
            this.OptionsBtn.Size = new System.Drawing.Size(60, 48);
            this.OptionsBtn.TabIndex = 1;
            this.OptionsBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.OptionsBtn.TextFormatFlags = System.Drawing.StringFormatFlags.NoWrap;
            this.OptionsBtn.TextMargin = 4;
            this.OptionsBtn.TextXOffset = 0;
            this.OptionsBtn.TextYOffset = 0;
            this.OptionsBtn.Click += new System.EventHandler(this.OptionsBtn_Click);
            this.OptionsBtn.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cSequences_KeyUp);
            // 
            // StartBtn
            // 
            this.StartBtn.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            this.StartBtn.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            this.StartBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.StartBtn.BackColor = System.Drawing.Color.Transparent;
            this.StartBtn.ButtonText = START_TEXT;
            this.StartBtn.ChangeCheckStateOnClick = true;
            this.StartBtn.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.Inclined;
            this.StartBtn.Checked = false;
            this.StartBtn.CheckSizeOffset = 0;
            this.StartBtn.Clickable = true;
            this.StartBtn.EnableCheckability = false;
            this.StartBtn.EnableHoverAnimation = false;
            this.StartBtn.EnableMouseButtonActionByKey = true;
            this.StartBtn.FontSizeScale = 1F;
            this.StartBtn.HoverAnimationRate = 30;
            this.StartBtn.IsVirtualDisabled = false;
            this.StartBtn.Location = new System.Drawing.Point(67, 430);
            this.StartBtn.Margin = new System.Windows.Forms.Padding(2);
            this.StartBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Middle;
            this.StartBtn.MediaSymbolYOffset = 0;
            this.StartBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.StartBtn.Name = "StartBtn";
            this.StartBtn.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            this.StartBtn.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            this.StartBtn.NotOKCheckedColorStart = System.Drawing.Color.Red;
            this.StartBtn.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            this.StartBtn.OKCheckedColorStart = System.Drawing.Color.Green;
            this.StartBtn.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            this.StartBtn.ProgressAnimationRate = 2;
            this.StartBtn.ShowFocus = true;
            this.StartBtn.ShowProgressAnimation = false;
            this.StartBtn.ShowProgressAnimationVertical = true;
            this.StartBtn.Size = new System.Drawing.Size(60, 48);
            this.StartBtn.TabIndex = 2;
            this.StartBtn.TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.StartBtn.TextFormatFlags = System.Drawing.StringFormatFlags.NoWrap;
            this.StartBtn.TextMargin = 4;
            this.StartBtn.TextXOffset = 0;
            this.StartBtn.TextYOffset = 0;
            this.StartBtn.Click += new System.EventHandler(this.StartBtn_Click);
            this.StartBtn.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cSequences_KeyUp);
            // 
            // TestStatusBox
            // 
            this.TestStatusBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TestStatusBox.ClipBoxLength = 7;
            this.TestStatusBox.Controls.Add(this.cProgressBar1);
            this.TestStatusBox.FullBoxDrawing = true;
            this.TestStatusBox.Location = new System.Drawing.Point(131, 430);
            this.TestStatusBox.Margin = new System.Windows.Forms.Padding(2);
            this.TestStatusBox.MinimumSize = new System.Drawing.Size(16, 8);
            this.TestStatusBox.Name = "TestStatusBox";
            this.TestStatusBox.Size = new System.Drawing.Size(538, 46);
            this.TestStatusBox.TabIndex = 3;
            this.TestStatusBox.TabStop = false;
            this.TestStatusBox.Text = "Status";
            this.TestStatusBox.TitleMiddlePosition = false;
            this.TestStatusBox.TitleVerticalOffset = 0;
            // 
            // cProgressBar1
            // 
            this.cProgressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cProgressBar1.BackColor = System.Drawing.Color.Transparent;
            this.cProgressBar1.BarText = "";
            this.cProgressBar1.Location = new System.Drawing.Point(9, 18);
            this.cProgressBar1.Margin = new System.Windows.Forms.Padding(2);
            this.cProgressBar1.Max = ((long)(1));
            this.cProgressBar1.Min = ((long)(0));
            this.cProgressBar1.MinimumSize = new System.Drawing.Size(0, 14);
            this.cProgressBar1.Name = "cProgressBar1";
            this.cProgressBar1.Position = ((long)(1));
            this.cProgressBar1.ProgressStatusPercent = false;
            this.cProgressBar1.ShowProgressStatus = false;
            this.cProgressBar1.Size = new System.Drawing.Size(520, 18);
            this.cProgressBar1.TabIndex = 0;
            this.cProgressBar1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cSequences_KeyUp);
            // 
            // CopyBtn
            // 
            this.CopyBtn.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            this.CopyBtn.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            this.CopyBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CopyBtn.BackColor = System.Drawing.Color.Transparent;
            this.CopyBtn.ButtonText = "Copy";
            this.CopyBtn.ChangeCheckStateOnClick = true;
            this.CopyBtn.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.Inclined;
            this.CopyBtn.Checked = false;
            this.CopyBtn.CheckSizeOffset = 0;
            this.CopyBtn.Clickable = true;
            this.CopyBtn.EnableCheckability = false;
            this.CopyBtn.EnableHoverAnimation = false;
            this.CopyBtn.EnableMouseButtonActionByKey = true;
            this.CopyBtn.FontSizeScale = 1F;
            this.CopyBtn.HoverAnimationRate = 30;
            this.CopyBtn.IsVirtualDisabled = false;
            this.CopyBtn.Location = new System.Drawing.Point(673, 430);
            this.CopyBtn.Margin = new System.Windows.Forms.Padding(2);
            this.CopyBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Copy;
            this.CopyBtn.MediaSymbolYOffset = 0;
            this.CopyBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.CopyBtn.Name = "CopyBtn";
            this.CopyBtn.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            this.CopyBtn.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            this.CopyBtn.NotOKCheckedColorStart = System.Drawing.Color.Red;
            this.CopyBtn.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            this.CopyBtn.OKCheckedColorStart = System.Drawing.Color.Green;
            this.CopyBtn.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            this.CopyBtn.ProgressAnimationRate = 4;
            this.CopyBtn.ShowFocus = true;
            this.CopyBtn.ShowProgressAnimation = false;
            this.CopyBtn.ShowProgressAnimationVertical = false;
            this.CopyBtn.Size = new System.Drawing.Size(60, 48);
            this.CopyBtn.TabIndex = 4;
            this.CopyBtn.TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.CopyBtn.TextFormatFlags = System.Drawing.StringFormatFlags.NoWrap;
            this.CopyBtn.TextMargin = 4;
            this.CopyBtn.TextXOffset = 0;
            this.CopyBtn.TextYOffset = 0;
            this.CopyBtn.Click += new System.EventHandler(this.CopyBtn_Click);
            this.CopyBtn.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cSequences_KeyUp);
            // 
            // ClearBtn
            // 
            this.ClearBtn.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            this.ClearBtn.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            this.ClearBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ClearBtn.BackColor = System.Drawing.Color.Transparent;
            this.ClearBtn.ButtonText = CLEAR_TEXT;
            this.ClearBtn.ChangeCheckStateOnClick = true;
            this.ClearBtn.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.Inclined;
            this.ClearBtn.Checked = false;
            this.ClearBtn.CheckSizeOffset = 0;
            this.ClearBtn.Clickable = true;
            this.ClearBtn.EnableCheckability = false;
            this.ClearBtn.EnableHoverAnimation = false;
            this.ClearBtn.EnableMouseButtonActionByKey = true;
            this.ClearBtn.FontSizeScale = 1F;
            this.ClearBtn.HoverAnimationRate = 30;
            this.ClearBtn.IsVirtualDisabled = false;
            this.ClearBtn.Location = new System.Drawing.Point(737, 430);
            this.ClearBtn.Margin = new System.Windows.Forms.Padding(2);
            this.ClearBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Delete;
            this.ClearBtn.MediaSymbolYOffset = 0;
            this.ClearBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.ClearBtn.Name = "ClearBtn";
            this.ClearBtn.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            this.ClearBtn.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            this.ClearBtn.NotOKCheckedColorStart = System.Drawing.Color.Red;
            this.ClearBtn.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            this.ClearBtn.OKCheckedColorStart = System.Drawing.Color.Green;
            this.ClearBtn.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            this.ClearBtn.ProgressAnimationRate = 4;
            this.ClearBtn.ShowFocus = true;
            this.ClearBtn.ShowProgressAnimation = false;
            this.ClearBtn.ShowProgressAnimationVertical = false;
            this.ClearBtn.Size = new System.Drawing.Size(60, 48);
            this.ClearBtn.TabIndex = 5;
            this.ClearBtn.TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.ClearBtn.TextFormatFlags = System.Drawing.StringFormatFlags.NoWrap;
            this.ClearBtn.TextMargin = 4;
            this.ClearBtn.TextXOffset = 0;
            this.ClearBtn.TextYOffset = 0;
            this.ClearBtn.Click += new System.EventHandler(this.ClearBtn_Click);
            this.ClearBtn.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cSequences_KeyUp);
            // 
            // cSequences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.OptionsBtn);
            this.Controls.Add(this.StartBtn);
            this.Controls.Add(this.TestStatusBox);
            this.Controls.Add(this.CopyBtn);
            this.Controls.Add(this.ClearBtn);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(800, MINIMUM_WIDTH);
            this.Name = "cSequences";
            this.Size = new System.Drawing.Size(800, MINIMUM_WIDTH);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cSequences_KeyUp);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.DummyPanel.ResumeLayout(false);
            this.SearchGroupBox.ResumeLayout(false);
            this.SearchGroupBox.PerformLayout();
            this.ErrorGroupBox.ResumeLayout(false);
            this.ErrorGroupBox.PerformLayout();
            this.TestStatusBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
