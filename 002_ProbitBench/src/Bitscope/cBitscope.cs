/*
 * Hosts a cBitscopeControl below a 55-pixel header of visibility and highlight check boxes and a
 * Refresh button, and passes Init, LoadData, CenterView and Uninit through to it. A 500 ms timer
 * compares the last time index of stream 0 of the communication handler with the index recorded
 * after the last load, and enables Refresh only while the two differ. Settings move from a config
 * file into the nested cBitscopeSetting and from there onto the control's size, highlight boxes
 * and line count, and back the same way on store. When the control sits directly in a cForm, it
 * fixes that form's height to fit the header and the scope.
 */
using ConfigHandler;
using ProbitBitscopeControl;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using helper = ProbitUtilities.Helper;
using variableconstants = ProbitUtilities.VariableConstants;

namespace Bitscope
{
    public class cBitscope : UserControl
    {
        #region Constants

        /// <summary>
        /// Minimum size of this control, and also the default width and height that
        /// cBitscopeSetting starts from.
        /// </summary>
        private const int MINIMUM_WIDTH = 480;
        private const int MINIMUM_HEIGHT = 171;
        /// <summary>
        /// Vertical space reserved above the scope for the two group boxes and the button, which
        /// are 48 high at y 3. The scope is placed at this y, and every height calculation adds it.
        /// </summary>
        private const int HEADER_SPACE = 55;

        /// <summary>
        /// Interval in milliseconds of the refresh check timer.
        /// </summary>
        private const int REFRESH_CHECK_TIMEOUT = 500;

        #endregion

        #region Variables

        private CommunicationHandler.cCommunicationHandler m_com_handler;
        private cBitscopeSetting m_settings;
        /// <summary>
        /// Set by a highlight handler when it unchecks the other highlight box. If that change
        /// raises the other box's handler, that handler finds the flag set and only clears it,
        /// instead of running its own exclusion and SetViews.
        /// </summary>
        private bool m_check_sync;
        private bool m_online;
        /// <summary>
        /// Polls for new stream data. It is not part of components, so Dispose stops, unhooks and
        /// disposes it separately.
        /// </summary>
        private Timer m_refresh_check_timer;
        private long m_current_timestamp;
        private bool m_refresh_needed;
        /// <summary>
        /// Last time index of stream 0 recorded after a load, center or refresh; IsRefreshNeeded
        /// compares the stream's current index against it.
        /// </summary>
        private int m_current_time_index;

        private IContainer components;
        private cBitscopeControl BitscopeControl;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox HighlightLayerBox;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox LevelHighlightCheck;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox FrameHighlightCheck;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox VisibiltyBox;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox LevelShowCheck;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox FrameShowCheck;
        private SkinDesign.PelvoLia.Button.cButton RefreshBtn;

        #endregion

        #region Properties

        #region

        /// <summary>
        /// Passes through to the inner scope; reads false and ignores writes while BitscopeControl
        /// is null.
        /// </summary>
        [DefaultValue(true), Description("Enables the mouse wheel function")]
        [Category("Bitscope")]
        public bool UseMouseWheel
        {
            get
            {
                return this.BitscopeControl != null && this.BitscopeControl.UseMouseWheel;
            }
            set
            {
                if (this.BitscopeControl != null)
                {
                    this.BitscopeControl.UseMouseWheel = value;
                }
            }
        }
        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Order matters here. Layout uses HEADER_SPACE only after InitializeComponent has built
        /// BitscopeControl, and both show boxes are checked before settings load.
        /// LoadDefaultSetting then replaces the designer size of 648 by 480 with 480 by 171 and
        /// checks Frame highlighting.
        /// </summary>
        public cBitscope()
        {
            this.InitializeComponent();

            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            this.MinimumSize = new Size(MINIMUM_WIDTH, MINIMUM_HEIGHT);
            this.AutoScroll = true;

            // With the designer scope height of 116 this gives 55 + 116 = 171, the same as
            // MINIMUM_HEIGHT.
            this.Height = HEADER_SPACE + this.BitscopeControl.Height;
            this.BitscopeControl.Location = new Point(0, HEADER_SPACE);

            this.FrameShowCheck.Checked = true;
            this.LevelShowCheck.Checked = true;

            this.m_settings = new cBitscopeSetting();
            this.LoadDefaultSetting();

            this.SetOnline(false);

            this.m_refresh_check_timer = new Timer();
            this.m_refresh_check_timer.Interval = REFRESH_CHECK_TIMEOUT;
            m_refresh_check_timer.Tick += new System.EventHandler(RefreshCheckTimer);
            m_refresh_check_timer.Start();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Re-initializes the inner scope with the handler and keeps the handler for the refresh
        /// check. With a null handler, IsRefreshNeeded returns false and Refresh stays disabled.
        /// </summary>
        public void Init(CommunicationHandler.cCommunicationHandler com_handler, cBitscopeControl.dSelectNotification select_notification)
        {
            this.BitscopeControl.Uninit();
            this.BitscopeControl.Init(com_handler, select_notification);

            if (com_handler != null)
            {
                this.m_com_handler = com_handler;
            }
            else
            {
                this.m_com_handler = null;
            }
        }

        /// <summary>
        /// Records the stream's current index, which disables Refresh. m_com_handler is kept, so
        /// the timer can enable Refresh again when the stream grows.
        /// </summary>
        public void Uninit()
        {
            this.BitscopeControl.Uninit();

            this.ResetRefreshNeededFlag();
            this.RefreshBtn.Enabled = this.IsRefreshNeeded();
        }

        /// <summary>
        /// Each load, center and refresh path records the current stream index right after updating
        /// the scope, so Refresh stays disabled until newer elements arrive.
        /// </summary>
        public void LoadData()
        {
            this.BitscopeControl.LoadData();

            this.ResetRefreshNeededFlag();
            this.RefreshBtn.Enabled = this.IsRefreshNeeded();
        }

        public void LoadData(long start_time, long duration)
        {
            this.BitscopeControl.LoadData(start_time, duration);

            this.ResetRefreshNeededFlag();
            this.RefreshBtn.Enabled = this.IsRefreshNeeded();
        }

        /// <summary>
        /// Resets the settings object to defaults and applies them to the control.
        /// </summary>
        public void LoadDefaultSetting()
        {
            this.m_settings.LoadDefaultSetting();
            this.LoadSetting();
        }

        /// <summary>
        /// Reads the file into the settings object, which normalizes conflicting values, and then
        /// applies the result.
        /// </summary>
        public void LoadSetting(string file)
        {
            this.m_settings.LoadSetting(file);
            this.LoadSetting();
        }

        /// <summary>
        /// Copies the control's current state into the settings object first, so the file receives
        /// what is on screen.
        /// </summary>
        public void StoreSetting(string file)
        {
            this.StoreSetting();
            this.m_settings.StoreSetting(file);
        }

        public void ShowOptions()
        {

        }

        public void SetOnline(bool online)
        {
            if (this.m_online != online || !online)
            {
                this.m_online = online;
            }
        }

        public void CenterView(long center_time)
        {
            this.BitscopeControl.CenterView(center_time);

            this.ResetRefreshNeededFlag();
            this.RefreshBtn.Enabled = this.IsRefreshNeeded();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Applies the saved size, at most one checked highlight box and the scope's line count.
        /// The other highlight box is not unchecked here; the highlight handlers clear it when they
        /// run.
        /// </summary>
        private void LoadSetting()
        {
            this.Width = this.m_settings.m_width;
            this.Height = this.m_settings.m_height;

            // Frame takes precedence over bit, the same as in StoreSetting and in the
            // normalization in cBitscopeSetting.LoadSetting.
            if (!m_settings.m_highlight_frame && !m_settings.m_highlight_bit)
            {
                this.FrameHighlightCheck.Checked = false;
                this.LevelHighlightCheck.Checked = false;
            }
            else if (this.m_settings.m_highlight_frame)
            {
                this.FrameHighlightCheck.Checked = true;
            }
            else
            {
                this.LevelHighlightCheck.Checked = true;
            }

            this.BitscopeControl.NumLines = this.m_settings.m_num_lines;
        }

        /// <summary>
        /// Frame highlighting wins when both boxes are checked, so the stored pair never has both
        /// flags true.
        /// </summary>
        private void StoreSetting()
        {
            this.m_settings.m_width = this.Width;
            this.m_settings.m_height = this.Height;

            if (this.FrameHighlightCheck.Checked)
            {
                this.m_settings.m_highlight_frame = true;
                this.m_settings.m_highlight_bit = false;
            }
            else
            {
                this.m_settings.m_highlight_frame = false;
                this.m_settings.m_highlight_bit = this.LevelHighlightCheck.Checked;
            }

            this.m_settings.m_num_lines = this.BitscopeControl.NumLines;;
        }

        private void RefreshCheckTimer(System.Object sender, System.EventArgs e)
        {
            this.RefreshBtn.Enabled = this.IsRefreshNeeded();
        }

        /// <summary>
        /// True only when a handler and stream 0 exist and the stream's last element time index
        /// differs from the recorded one. For example, a recorded 40 and a current 42 enable
        /// Refresh, while equal values or a missing stream disable it.
        /// </summary>
        private bool IsRefreshNeeded()
        {
            if (this.m_com_handler != null)
            {
                CommunicationHandler.TimeStream.cTimeStream com_stream = this.m_com_handler.m_timestream_handler.GetStream(0);
                if (com_stream != null)
                {
                    int time_index = com_stream.GetLastElementTimeIndex();

                    if (this.m_current_time_index != time_index)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Leaves the recorded index unchanged when there is no handler or no stream.
        /// </summary>
        private void ResetRefreshNeededFlag()
        {
            if (this.m_com_handler != null)
            {
                CommunicationHandler.TimeStream.cTimeStream com_stream = this.m_com_handler.m_timestream_handler.GetStream(0);
                if (com_stream != null)
                {
                    this.m_current_time_index = com_stream.GetLastElementTimeIndex();
                }
            }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Both show handlers rebuild the whole view state. Highlight becomes LEVEL if the Bit box
        /// is checked, else FRAME if the Frame box is checked, else NONE, because the LEVEL test
        /// runs last and overwrites the FRAME result.
        /// </summary>
        private void FrameShowCheck_ValueChanged(System.Object sender, System.EventArgs e)
        {
            eHighlight highlight = eHighlight.NONE;

            if (this.FrameHighlightCheck.Checked)
            {
                highlight = eHighlight.FRAME;
            }

            if (this.LevelHighlightCheck.Checked)
            {
                highlight = eHighlight.LEVEL;
            }

            this.BitscopeControl.SetViews(highlight, this.LevelShowCheck.Checked, false, this.FrameShowCheck.Checked);
        }

        private void LevelShowCheck_ValueChanged(System.Object sender, System.EventArgs e)
        {
            eHighlight highlight = eHighlight.NONE;

            if (this.FrameHighlightCheck.Checked)
            {
                highlight = eHighlight.FRAME;
            }

            if (this.LevelHighlightCheck.Checked)
            {
                highlight = eHighlight.LEVEL;
            }

            this.BitscopeControl.SetViews(highlight, this.LevelShowCheck.Checked, false, this.FrameShowCheck.Checked);
        }

        /// <summary>
        /// Keeps at most one highlight box checked by clearing the Bit box. m_check_sync records
        /// whether the Bit box was checked, so the Bit handler, if raised by this change, only
        /// resets the flag. Because Bit is now false, highlight ends as FRAME or NONE.
        /// </summary>
        private void FrameHighlightCheck_ValueChanged(System.Object sender, System.EventArgs e)
        {
            if (!this.m_check_sync)
            {
                this.m_check_sync = this.LevelHighlightCheck.Checked;
                this.LevelHighlightCheck.Checked = false;

                eHighlight highlight = eHighlight.NONE;

                if (this.FrameHighlightCheck.Checked)
                {
                    highlight = eHighlight.FRAME;
                }

                if (this.LevelHighlightCheck.Checked)
                {
                    highlight = eHighlight.LEVEL;
                }

                this.BitscopeControl.SetViews(highlight, this.LevelShowCheck.Checked, false, this.FrameShowCheck.Checked);
            }
            else
            {
                this.m_check_sync = false;
            }
        }

        /// <summary>
        /// Same as the Frame highlight handler with the roles swapped; it clears Frame, so
        /// highlight ends as LEVEL or NONE.
        /// </summary>
        private void LevelHighlightCheck_ValueChanged(System.Object sender, System.EventArgs e)
        {
            if (!this.m_check_sync)
            {
                this.m_check_sync = this.FrameHighlightCheck.Checked;
                this.FrameHighlightCheck.Checked = false;

                eHighlight highlight = eHighlight.NONE;

                if (this.FrameHighlightCheck.Checked)
                {
                    highlight = eHighlight.FRAME;
                }

                if (this.LevelHighlightCheck.Checked)
                {
                    highlight = eHighlight.LEVEL;
                }

                this.BitscopeControl.SetViews(highlight, this.LevelShowCheck.Checked, false, this.FrameShowCheck.Checked);
            }
            else
            {
                this.m_check_sync = false;
            }
        }

        /// <summary>
        /// Reloads the scope's data and records the new stream index, which disables Refresh until
        /// the stream grows again.
        /// </summary>
        private void RefreshBtn_Click(System.Object sender, System.EventArgs e)
        {
            this.BitscopeControl.RefreshData();

            this.ResetRefreshNeededFlag();
            this.RefreshBtn.Enabled = this.IsRefreshNeeded();
        }

        /// <summary>
        /// Only a parent whose exact type is cForm gets its height locked; its width stays free,
        /// and scrolling and maximizing are turned off. Any other parent, no parent at all, or an
        /// exception restores AutoScroll so the scope can scroll inside a smaller host.
        /// </summary>
        private void cBitscope_ParentChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (this.Parent != null && this.Parent.GetType() == typeof(SkinDesign.PelvoLia.Form.cForm))
                {
                    // Header plus scope plus parent padding plus the form's non-client height, for
                    // example 55 + 116 + 0 + 39 = 210, used as both minimum and maximum height.
                    int height = cBitscope.HEADER_SPACE + this.BitscopeControl.Height + this.Parent.Padding.Vertical + (this.Parent.Size.Height - ((SkinDesign.PelvoLia.Form.cForm)(this.Parent)).ClientSize.Height);
                    this.Parent.MinimumSize = new Size(this.Parent.MinimumSize.Width, height);
                    this.Parent.MaximumSize = new Size(int.MaxValue, height);
                    this.Parent.Height = height;

                    this.AutoScroll = false;

                    ((SkinDesign.PelvoLia.Form.cForm)(this.Parent)).MaximizeBox = false;
                    return;
                }
            }
            catch
            {
            }

            this.AutoScroll = true;
        }

        /// <summary>
        /// The scope's height can change with its view count, so the parent's locked height is
        /// recalculated by the same path.
        /// </summary>
        private void BitscopeControl_ViewCountChanged(System.Object sender, System.EventArgs e)
        {
            this.cBitscope_ParentChanged(null, null);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The timer is stopped and its Tick handler removed before disposal, so no tick reaches a
        /// disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            if (disposing && (this.m_refresh_check_timer != null))
            {
                this.m_refresh_check_timer.Stop();
                this.m_refresh_check_timer.Tick -= new System.EventHandler(RefreshCheckTimer);
                this.m_refresh_check_timer.Dispose();
                this.m_refresh_check_timer = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.HighlightLayerBox = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.LevelHighlightCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.FrameHighlightCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.VisibiltyBox = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.LevelShowCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.FrameShowCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.RefreshBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.BitscopeControl = new cBitscopeControl();
            this.HighlightLayerBox.SuspendLayout();
            this.VisibiltyBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // HighlightLayerBox
            // 
            this.HighlightLayerBox.Controls.Add(this.LevelHighlightCheck);
            this.HighlightLayerBox.Controls.Add(this.FrameHighlightCheck);
            this.HighlightLayerBox.Location = new Point(145, 3);
            this.HighlightLayerBox.Name = "HighlightLayerBox";
            this.HighlightLayerBox.Size = new Size(135, 48);
            this.HighlightLayerBox.TabIndex = 1;
            this.HighlightLayerBox.TabStop = false;
            this.HighlightLayerBox.Text = "Highlight";
            // 
            // LevelHighlightCheck
            // 
            this.LevelHighlightCheck.BackColor = Color.Transparent;
            this.LevelHighlightCheck.CheckBoxText = "Bit";
            this.LevelHighlightCheck.Checked = false;
            this.LevelHighlightCheck.Clickable = true;
            this.LevelHighlightCheck.EnableHoverAnimation = false;
            this.LevelHighlightCheck.HoverAnimationRate = 30;
            this.LevelHighlightCheck.Location = new Point(69, 22);
            this.LevelHighlightCheck.Margin = new Padding(2);
            this.LevelHighlightCheck.MinimumSize = new Size(16, 16);
            this.LevelHighlightCheck.Name = "LevelHighlightCheck";
            this.LevelHighlightCheck.ShowFocus = true;
            this.LevelHighlightCheck.Size = new Size(60, 16);
            this.LevelHighlightCheck.TabIndex = 1;
            this.LevelHighlightCheck.TextAlignment = ContentAlignment.MiddleCenter;
            this.LevelHighlightCheck.ValueChanged += new System.EventHandler(this.LevelHighlightCheck_ValueChanged);
            // 
            // FrameHighlightCheck
            // 
            this.FrameHighlightCheck.BackColor = Color.Transparent;
            this.FrameHighlightCheck.CheckBoxText = "Frame";
            this.FrameHighlightCheck.Checked = false;
            this.FrameHighlightCheck.Clickable = true;
            this.FrameHighlightCheck.EnableHoverAnimation = false;
            this.FrameHighlightCheck.HoverAnimationRate = 30;
            this.FrameHighlightCheck.Location = new Point(6, 22);
            this.FrameHighlightCheck.Margin = new Padding(2);
            this.FrameHighlightCheck.MinimumSize = new Size(16, 16);
            this.FrameHighlightCheck.Name = "FrameHighlightCheck";
            this.FrameHighlightCheck.ShowFocus = true;
            this.FrameHighlightCheck.Size = new Size(60, 16);
            this.FrameHighlightCheck.TabIndex = 0;
            this.FrameHighlightCheck.TextAlignment = ContentAlignment.MiddleCenter;
            this.FrameHighlightCheck.ValueChanged += new System.EventHandler(this.FrameHighlightCheck_ValueChanged);
            // 
            // VisibiltyBox
            // 
            this.VisibiltyBox.Controls.Add(this.LevelShowCheck);
            this.VisibiltyBox.Controls.Add(this.FrameShowCheck);
            this.VisibiltyBox.Location = new Point(4, 3);
            this.VisibiltyBox.Name = "VisibiltyBox";
            this.VisibiltyBox.Size = new Size(135, 48);
            this.VisibiltyBox.TabIndex = 0;
            this.VisibiltyBox.TabStop = false;
            this.VisibiltyBox.Text = "Visibility";
            // 
            // LevelShowCheck
            // 
            this.LevelShowCheck.BackColor = Color.Transparent;
            this.LevelShowCheck.CheckBoxText = "Bit";
            this.LevelShowCheck.Checked = false;
            this.LevelShowCheck.Clickable = true;
            this.LevelShowCheck.EnableHoverAnimation = false;
            this.LevelShowCheck.HoverAnimationRate = 30;
            this.LevelShowCheck.Location = new Point(69, 22);
            this.LevelShowCheck.Margin = new Padding(2);
            this.LevelShowCheck.MinimumSize = new Size(16, 16);
            this.LevelShowCheck.Name = "LevelShowCheck";
            this.LevelShowCheck.ShowFocus = true;
            this.LevelShowCheck.Size = new Size(60, 16);
            this.LevelShowCheck.TabIndex = 1;
            this.LevelShowCheck.TextAlignment = ContentAlignment.MiddleCenter;
            this.LevelShowCheck.ValueChanged += new System.EventHandler(this.LevelShowCheck_ValueChanged);
            // 
            // FrameShowCheck
            // 
            this.FrameShowCheck.BackColor = Color.Transparent;
            this.FrameShowCheck.CheckBoxText = "Frame";
            this.FrameShowCheck.Checked = false;
            this.FrameShowCheck.Clickable = true;
            this.FrameShowCheck.EnableHoverAnimation = false;
            this.FrameShowCheck.HoverAnimationRate = 30;
            this.FrameShowCheck.Location = new Point(5, 22);
            this.FrameShowCheck.Margin = new Padding(2);
            this.FrameShowCheck.MinimumSize = new Size(16, 16);
            this.FrameShowCheck.Name = "FrameShowCheck";
            this.FrameShowCheck.ShowFocus = true;
            this.FrameShowCheck.Size = new Size(60, 16);
            this.FrameShowCheck.TabIndex = 0;
            this.FrameShowCheck.TextAlignment = ContentAlignment.MiddleCenter;
            this.FrameShowCheck.ValueChanged += new System.EventHandler(this.FrameShowCheck_ValueChanged);
            // 
            // RefreshBtn
            // 
            this.RefreshBtn.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.RefreshBtn.BackColor = Color.Transparent;
            this.RefreshBtn.ButtonText = "Refresh";
            this.RefreshBtn.Clickable = true;
            this.RefreshBtn.EnableHoverAnimation = false;
            this.RefreshBtn.HoverAnimationRate = 30;
            this.RefreshBtn.Location = new Point(581, 3);
            this.RefreshBtn.Margin = new Padding(2);
            this.RefreshBtn.MinimumSize = new Size(0, 24);
            this.RefreshBtn.Name = "RefreshBtn";
            this.RefreshBtn.ProgressAnimationRate = 4;
            this.RefreshBtn.ShowFocus = true;
            this.RefreshBtn.ShowProgressAnimation = false;
            this.RefreshBtn.ShowProgressAnimationVertical = false;
            this.RefreshBtn.Size = new Size(64, 48);
            this.RefreshBtn.TabIndex = 2;
            this.RefreshBtn.TextAlignment = ContentAlignment.MiddleCenter;
            this.RefreshBtn.Click += new System.EventHandler(this.RefreshBtn_Click);
            // 
            // BitscopeControl
            // 
            this.BitscopeControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.BitscopeControl.BackColor = Color.Transparent;
            this.BitscopeControl.Location = new Point(0, 55);
            this.BitscopeControl.Margin = new Padding(2);
            this.BitscopeControl.MinimumSize = new Size(250, 0);
            this.BitscopeControl.Name = "BitscopeControl";
            this.BitscopeControl.Size = new Size(648, 116);
            this.BitscopeControl.TabIndex = 3;
            this.BitscopeControl.ViewCountChanged += new System.EventHandler(this.BitscopeControl_ViewCountChanged);
            // 
            // cBitscope
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.RefreshBtn);
            this.Controls.Add(this.HighlightLayerBox);
            this.Controls.Add(this.VisibiltyBox);
            this.Controls.Add(this.BitscopeControl);
            this.DoubleBuffered = true;
            this.Name = "cBitscope";
            this.Size = new Size(648, 480);
            this.ParentChanged += new System.EventHandler(this.cBitscope_ParentChanged);
            this.HighlightLayerBox.ResumeLayout(false);
            this.VisibiltyBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Classes

        /// <summary>
        /// Holds the persisted size, highlight choice and line count; its constructor starts every
        /// field from the defaults.
        /// </summary>
        private class cBitscopeSetting
        {
            /// <summary>
            /// Config keys in the same order as the fields below. Indexes 0 to 4 pair with width,
            /// height, frame highlight, bit highlight and line count in both load and store.
            /// </summary>
            private string[] m_parameter_name = new string[] { "width", "height", "hl_frame", "hl_bit", "num_lines" };
            public int m_width;
            public int m_height;
            public bool m_highlight_frame;
            public bool m_highlight_bit;
            public int m_num_lines;

            public cBitscopeSetting()
            {
                this.LoadDefaultSetting();
            }

            public void LoadDefaultSetting()
            {
                this.m_width = cBitscope.MINIMUM_WIDTH;
                this.m_height = cBitscope.MINIMUM_HEIGHT;
                this.m_highlight_frame = true;
                this.m_highlight_bit = false;

                this.m_num_lines = 1;
            }

            /// <summary>
            /// Uses &amp;= rather than short-circuiting, so every key is still read after one
            /// fails, and the result is false if any read failed. Afterwards, both highlight flags
            /// true becomes frame only, and a line count below 1, such as 0 or -3, becomes 1.
            /// </summary>
            public bool LoadSetting(string file)
            {
                ConfigHandler.cConfigHandler config_handler = new ConfigHandler.cConfigHandler(file, true);

                bool result = true;

                result &= config_handler.ReadVariable(this.m_parameter_name[0], ref this.m_width);
                result &= config_handler.ReadVariable(this.m_parameter_name[1], ref this.m_height);
                result &= config_handler.ReadVariable(this.m_parameter_name[2], ref this.m_highlight_frame);
                result &= config_handler.ReadVariable(this.m_parameter_name[3], ref this.m_highlight_bit);
                result &= config_handler.ReadVariable(this.m_parameter_name[4], ref this.m_num_lines);

                if (m_highlight_frame && m_highlight_bit)
                {
                    m_highlight_bit = false;
                }

                if (m_num_lines < 1)
                {
                    m_num_lines = 1;
                }

                return result;
            }

            /// <summary>
            /// Writes all five keys and then calls WriteCache; returns false if any write or the
            /// cache write failed.
            /// </summary>
            public bool StoreSetting(string file)
            {
                ConfigHandler.cConfigHandler config_handler = new ConfigHandler.cConfigHandler(file, true);

                bool result = true;

                result &= config_handler.WriteVariable(this.m_parameter_name[0], this.m_width);
                result &= config_handler.WriteVariable(this.m_parameter_name[1], this.m_height);
                result &= config_handler.WriteVariable(this.m_parameter_name[2], this.m_highlight_frame);
                result &= config_handler.WriteVariable(this.m_parameter_name[3], this.m_highlight_bit);
                result &= config_handler.WriteVariable(this.m_parameter_name[4], this.m_num_lines);

                result &= config_handler.WriteCache();

                return result;
            }
        }

        #endregion
    }
}
