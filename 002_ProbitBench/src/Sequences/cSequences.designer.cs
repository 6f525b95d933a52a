using System.Windows.Forms;

namespace Sequences {
    public partial class cSequences : UserControl {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.TestsequencesTree = new PelvoLia.TriStateTreeView.cTriStateTreeView();
            this.PropertyGrid = new SkinDesign.PelvoLia.PropertyGrid.cPropertyGrid();
            this.GridView = new PelvoLia.StringTable.cStringTable();
            this.StartBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.TestStatusBox = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.cProgressBar1 = new SkinDesign.PelvoLia.ProgressBar.cProgressBar();
            this.ClearBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.OptionsBtn = new SkinDesign.PelvoLia.Button.cButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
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
            this.splitContainer1.Panel1.Controls.Add(this.TestsequencesTree);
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
            // TestsequencesTree
            // 
            this.TestsequencesTree.Checkable = true;
            this.TestsequencesTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TestsequencesTree.FirstLevelCheckOnly = false;
            this.TestsequencesTree.HideSelection = false;
            this.TestsequencesTree.ImageIndex = 1;
            this.TestsequencesTree.Location = new System.Drawing.Point(0, 0);
            this.TestsequencesTree.Name = "TestsequencesTree";
            this.TestsequencesTree.SelectedImageIndex = 1;
            this.TestsequencesTree.Size = new System.Drawing.Size(250, 240);
            this.TestsequencesTree.TabIndex = 0;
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
            this.GridView.LineDoubleClick += new PelvoLia.StringTable.dLineEventHandler(this.GridView_LineClick);
            // 
            // StartBtn
            // 
            this.StartBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.StartBtn.BackColor = System.Drawing.Color.Transparent;
            this.StartBtn.ButtonText = "Start";
            this.StartBtn.Checked = false;
            this.StartBtn.CheckedColorStart = System.Drawing.Color.Red;
            this.StartBtn.CheckedColorStop = System.Drawing.Color.Red;
            this.StartBtn.Clickable = true;
            this.StartBtn.EnableChecked = false;
            this.StartBtn.EnableHoverAnimation = false;
            this.StartBtn.HoverAnimationRate = 30;
            this.StartBtn.Location = new System.Drawing.Point(3, 429);
            this.StartBtn.Margin = new System.Windows.Forms.Padding(2);
            this.StartBtn.MediaCheckButtonText = "Start";
            this.StartBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Play;
            this.StartBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.StartBtn.Name = "StartBtn";
            this.StartBtn.ProgressAnimationRate = 2;
            this.StartBtn.ShowFocus = true;
            this.StartBtn.ShowProgressAnimation = false;
            this.StartBtn.ShowProgressAnimationVertical = true;
            this.StartBtn.Size = new System.Drawing.Size(60, 48);
            this.StartBtn.TabIndex = 1;
            this.StartBtn.TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.StartBtn.Click += new System.EventHandler(this.StartBtn_Click);
            // 
            // TestStatusBox
            // 
            this.TestStatusBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.TestStatusBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.TestStatusBox.Controls.Add(this.cProgressBar1);
            this.TestStatusBox.Location = new System.Drawing.Point(68, 431);
            this.TestStatusBox.MinimumSize = new System.Drawing.Size(16, 8);
            this.TestStatusBox.Name = "TestStatusBox";
            this.TestStatusBox.Size = new System.Drawing.Size(440, 46);
            this.TestStatusBox.TabIndex = 2;
            this.TestStatusBox.TabStop = false;
            this.TestStatusBox.Text = "Status";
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
            this.cProgressBar1.Size = new System.Drawing.Size(422, 18);
            this.cProgressBar1.TabIndex = 0;
            // 
            // ClearBtn
            // 
            this.ClearBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ClearBtn.BackColor = System.Drawing.Color.Transparent;
            this.ClearBtn.ButtonText = "Clear";
            this.ClearBtn.Checked = false;
            this.ClearBtn.CheckedColorStart = System.Drawing.Color.Red;
            this.ClearBtn.CheckedColorStop = System.Drawing.Color.Red;
            this.ClearBtn.Clickable = true;
            this.ClearBtn.EnableChecked = false;
            this.ClearBtn.EnableHoverAnimation = false;
            this.ClearBtn.HoverAnimationRate = 30;
            this.ClearBtn.Location = new System.Drawing.Point(513, 429);
            this.ClearBtn.Margin = new System.Windows.Forms.Padding(2);
            this.ClearBtn.MediaCheckButtonText = "Clear";
            this.ClearBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Delete;
            this.ClearBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.ClearBtn.Name = "ClearBtn";
            this.ClearBtn.ProgressAnimationRate = 4;
            this.ClearBtn.ShowFocus = true;
            this.ClearBtn.ShowProgressAnimation = false;
            this.ClearBtn.ShowProgressAnimationVertical = false;
            this.ClearBtn.Size = new System.Drawing.Size(60, 48);
            this.ClearBtn.TabIndex = 3;
            this.ClearBtn.TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.ClearBtn.Click += new System.EventHandler(this.ClearBtn_Click);
            // 
            // OptionsBtn
            // 
            this.OptionsBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OptionsBtn.BackColor = System.Drawing.Color.Transparent;
            this.OptionsBtn.ButtonText = "Options";
            this.OptionsBtn.Clickable = true;
            this.OptionsBtn.EnableHoverAnimation = false;
            this.OptionsBtn.HoverAnimationRate = 30;
            this.OptionsBtn.Location = new System.Drawing.Point(577, 429);
            this.OptionsBtn.Margin = new System.Windows.Forms.Padding(2);
            this.OptionsBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.OptionsBtn.Name = "OptionsBtn";
            this.OptionsBtn.ProgressAnimationRate = 4;
            this.OptionsBtn.ShowFocus = true;
            this.OptionsBtn.ShowProgressAnimation = false;
            this.OptionsBtn.ShowProgressAnimationVertical = false;
            this.OptionsBtn.Size = new System.Drawing.Size(60, 48);
            this.OptionsBtn.TabIndex = 4;
            this.OptionsBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.OptionsBtn.Click += new System.EventHandler(this.OptionsBtn_Click);
            // 
            // cSequences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.StartBtn);
            this.Controls.Add(this.TestStatusBox);
            this.Controls.Add(this.ClearBtn);
            this.Controls.Add(this.OptionsBtn);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(320, 240);
            this.Name = "cSequences";
            this.Size = new System.Drawing.Size(640, 480);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.TestStatusBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton StartBtn;
        private PelvoLia.StringTable.cStringTable GridView;
        private SkinDesign.PelvoLia.Button.cButton OptionsBtn;
        private PelvoLia.TriStateTreeView.cTriStateTreeView TestsequencesTree;
        private SplitContainer splitContainer;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox TestStatusBox;
        private SkinDesign.PelvoLia.ProgressBar.cProgressBar cProgressBar1;
        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton ClearBtn;
        private SplitContainer splitContainer1;
        private SkinDesign.PelvoLia.PropertyGrid.cPropertyGrid PropertyGrid;
    }
}
