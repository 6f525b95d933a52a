/*
 * Hosts a timing-diagram control (cBitscopeControl) together with a refresh button, and keeps the
 * size and view settings in a cBitscopeSetting object that can be loaded from and stored to a
 * file. After Init supplies a communication handler, the button is shown only while the KD_TIMINGS
 * stream (and, when the command-line switch is set, the time-event stream) has a last element time
 * index beyond the one recorded at the last load or refresh. A 500 ms timer re-evaluates this, and
 * every load, center or refresh path records the new indices so the button hides again. When
 * placed directly in a cForm, the control also locks the form's height to fit the diagrams.
 */
using ProbitBench.CommunicationHandler;
using ProbitBench.CommunicationHandler.TimeStream;
using ProbitBench.CommunicationHandler.TimeStreamHandler;
using SkinDesign.PelvoLia.Form;
using SkinDesign.PelvoLia.MediaCheckButton;
using SupportLibrary.Safe;
using System;
using System.Windows.Forms;

namespace ProbitBench.Bitscope {
   /// <summary>
   /// Ansicht der Timingdiagramme im Formular
   /// </summary>
   internal class cBitscope : UserControl {
      public const int MINIMUM_WIDTH = 480;
      public const int MINIMUM_HEIGHT = 116;
      private const int HEADER_SPACE = 0;

      private const bool show_time_events = false;
      private const bool show_frames = true;
      private const bool show_sessions = false;
      private const bool show_levels = true;

      /// <summary>
      /// Last system state passed to SetOnline; a change into an online state clears the recorded
      /// stream indices.
      /// </summary>
      private eSystemState m_online = eSystemState.OFFLINE;

      private cCommunicationHandler m_com_handler;
      private bool m_usability;

      private cBitscopeSetting m_settings;

      private string m_settings_file_name_path;
      private Timer m_refresh_check_timer;
      /// <summary>
      /// Highest KD_TIMINGS time index already loaded; compared with the stream to decide whether
      /// the refresh button is shown.
      /// </summary>
      private int m_current_last_timing_index;

      private const int REFRESH_CHECK_TIMEOUT = 500;
      /// <summary>
      /// Same as the timing index, but for the time-event stream, and only used when time events
      /// are enabled on the command line.
      /// </summary>
      private int m_current_last_time_event_index;

      private System.ComponentModel.IContainer components = null;
      private cBitscopeControl BitscopeControl;
      private cMediaCheckButton RefreshBtn;

      /// <summary>Aktiviert die Mausradfunktion der Timingdiagramme</summary>
      [System.ComponentModel.Category("Bitscope")]
      [System.ComponentModel.DefaultValue(true)]
      [System.ComponentModel.Description("Enables the mouse wheel function")]
      public bool UseMouseWheel {
         get {
            // Reports false while the inner control does not exist, and the setter then ignores
            // the value.
            return (BitscopeControl != null) && BitscopeControl.UseMouseWheel;
         }
         set {
            if (BitscopeControl != null) {
               BitscopeControl.UseMouseWheel = value;
            }
         }
      }

      /// <summary>Konstruktor</summary>
      public cBitscope() {
         InitializeComponent();

         this.DoubleBuffered = true;
         this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
         this.SetStyle(ControlStyles.ResizeRedraw, true);
         this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

         this.MinimumSize = new System.Drawing.Size(MINIMUM_WIDTH, MINIMUM_HEIGHT);
         this.AutoScroll = true;

         // The control starts at the inner diagram's height; LoadSettingFile below then applies
         // the stored or default width and height.
         this.Height = this.BitscopeControl.Height;
         this.BitscopeControl.Location = new System.Drawing.Point(0, 0);
         m_settings = new cBitscopeSetting();

         // No file path is known yet, so only the default settings are applied here.
         LoadSettingFile();
         SetOnline(eSystemState.OFFLINE, true);

         // The timer polls the streams for new data, because nothing here is notified when data
         // arrives.
         m_refresh_check_timer = new Timer();
         m_refresh_check_timer.Interval = REFRESH_CHECK_TIMEOUT;
         m_refresh_check_timer.Tick += RefreshCheckTimer;
         m_refresh_check_timer.Start();
      }

      /// <summary>Initialisierung</summary>
      /// <param name="com_handler">Kommunikations-Handler der Timingdiagramme</param>
      /// <param name="setting_file_name_path">Pfad+Name der Einstellungsdatei</param>
      public void Init(cCommunicationHandler com_handler, string setting_file_name_path) {

         // Detaches the inner control from any previous handler first, so Init can be called
         // repeatedly.
         this.BitscopeControl.Uninit();
         this.BitscopeControl.Init(com_handler);

         if (com_handler != null) {
            m_com_handler = com_handler;
         } else {
            m_com_handler = null;
         }

         // Stored before loading so later StoreSettingFile calls write to the same file.
         m_settings_file_name_path = setting_file_name_path;
         LoadSettingFile();
      }

      /// <summary>Freigabe</summary>
      public void Uninit() {
         this.BitscopeControl.Uninit();
         ResetRefreshNeededFlag();
         UpdateRefreshButton();
      }

      /// <summary>Einstellungsdatei wieder einlesen</summary>
      public void LoadSettingFile() {
         // Defaults are loaded first so any value missing from the file keeps its default.
         m_settings.LoadDefaultSetting();
         if (m_settings_file_name_path != null) {
            m_settings.LoadSetting(m_settings_file_name_path);
         }
         LoadSetting();
      }

      /// <summary>Einstellungsdatei speichern</summary>
      public void StoreSettingFile() {
         // Copies the current size and line count into the settings before they are written; with
         // no path set, the values are only kept in memory.
         StoreSetting();
         if (m_settings_file_name_path != null) {
            m_settings.StoreSetting(m_settings_file_name_path);
         }
      }

      /// <summary>Benutzbarkeit einstellen</summary>
      /// <param name="usable">Flag, ob das Control benutzbar ist</param>
      public void SetUsability(bool usable) {
         m_usability = usable;
      }

      /// <summary>Abfrage der Benutzbarkeit</summary>
      /// <returns>Flag, ob das Control benutzbar ist</returns>
      public bool IsUsable() {
         return m_usability;
      }

      /// <summary>Online- Status einstellen</summary>
      /// <param name="state">der neue Systemzustand</param>
      /// <param name="force_update">'true', wenn eine Aktualisierung erzwungen werden soll</param>
      public void SetOnline(eSystemState state, bool force_update) {
         // Offline is always applied, even when unchanged or not forced.
         if (force_update || (m_online != state) || (state == eSystemState.OFFLINE)) {
            // Only a transition into an online state resets the indices. A stream whose last index
            // is above 0 then counts as new data, so the button appears. A forced call with the
            // same online state keeps them.
            if (((state == eSystemState.ONLINE_ACTIVE) || (state == eSystemState.ONLINE_INACTIVE))
                    && (m_online != state)) {
               m_current_last_timing_index = 0;
               m_current_last_time_event_index = 0;
            }
            m_online = state;
         }
      }

      /// <summary>Initiales oder vollständiges Laden der Daten</summary>
      public void LoadData() {
         this.BitscopeControl.LoadData();

         // Records the current stream ends as loaded before the button is updated, so it hides
         // until more data arrives.
         ResetRefreshNeededFlag();
         UpdateRefreshButton();
      }

      /// <summary>Laden der Daten in einem angegebenen Zeitfenster</summary>
      /// <param name="start_time">Startzeitpunkt der Zeitfensteranzeige</param>
      /// <param name="duration">Zeitdauer der Zeitfensteranzeige</param>
      public void LoadData(long start_time, long duration) {
         this.BitscopeControl.LoadData(start_time, duration);

         ResetRefreshNeededFlag();
         UpdateRefreshButton();
      }

      /// <summary>Zeitfenster so zentriert, damit die gewünschte Zeit in der Mitte des Zeitfensters liegt</summary>
      /// <param name="center_time">der gewünschte Zeitpunkt im Zentrum des Zeitfensters</param>
      public void CenterView(long center_time) {
         this.BitscopeControl.CenterView(center_time);

         ResetRefreshNeededFlag();
         UpdateRefreshButton();
      }

      /// <summary>Neuzeichnen der Zeitdiagramme</summary>
      public override void Refresh() {
         // Redraws the diagrams but does not record the stream indices, so the refresh button
         // keeps its state.
         base.Refresh();
         this.BitscopeControl.RefreshData();
      }

      #region private Methods

      /// <summary>Anpassung der Anzeige der Zeitdiagramme an die eingestellten Benutzereinstellungen</summary>
      private void LoadSetting() {
         this.Width = m_settings.m_width;
         this.Height = m_settings.m_height;
         this.BitscopeControl.NumLines = m_settings.m_num_lines;

         // Time events follow the command-line switch; the other three flags are fixed here.
         this.BitscopeControl.SetViews(true, false, true, cCommandLine.m_bitscope_show_time_events);
         // Assigned through the type name, so the time format applies to every view, not just this
         // control's.
         cBitscopeView.SHOW_TIME_FORMAT = m_settings.m_show_time_format;
      }

      /// <summary>Erfassung der Einstellungen der Benutzeranzeige</summary>
      private void StoreSetting() {
         m_settings.m_width = this.Width;
         m_settings.m_height = this.Height;
         m_settings.m_num_lines = this.BitscopeControl.NumLines;
      }

      private void RefreshCheckTimer(object sender, EventArgs e) {
         UpdateRefreshButton();
      }

      private bool IsRefreshNeeded() {
         if (m_com_handler != null) {
            // The enum value is cast to int because GetStream takes a numeric source id.
            cTimeStream timing_stream = m_com_handler.m_timestream_handler.GetStream((int)cTimeStreamHandler.eTimestreamSources.KD_TIMINGS);
            if (timing_stream != null) {
               int last_timing_index = timing_stream.GetLastElementTimeIndex();
               // Example: recorded index 10 and stream index 12 means new data, so the result is
               // true; equal indices fall through.
               if (m_current_last_timing_index < last_timing_index) {
                  return true;
               }
            }
            // The time-event stream is checked only when time events are shown, so its data alone
            // cannot show the button otherwise.
            if (cCommandLine.m_bitscope_show_time_events) {
               cTimeStream time_event_stream = m_com_handler.m_timestream_handler.GetStream((int)cTimeStreamHandler.eTimestreamSources.BITSCOPE_TIME_EVENTS);
               if (time_event_stream != null) {
                  int last_time_event_index = time_event_stream.GetLastElementTimeIndex();
                  if (m_current_last_time_event_index < last_time_event_index) {
                     return true;
                  }
               }
            }
         }
         return false;
      }

      /// <summary>
      /// Only raises the recorded indices, never lowers them. A stream whose index falls back
      /// therefore reports no new data until it passes the recorded value again.
      /// </summary>
      private void ResetRefreshNeededFlag() {
         if (m_com_handler != null) {
            cTimeStream timing_stream = m_com_handler.m_timestream_handler.GetStream((int)cTimeStreamHandler.eTimestreamSources.KD_TIMINGS);
            if (timing_stream != null) {
               int last_timing_index = timing_stream.GetLastElementTimeIndex();
               if (m_current_last_timing_index < last_timing_index) {
                  m_current_last_timing_index = last_timing_index;
               }
            }
            if (cCommandLine.m_bitscope_show_time_events) {
               cTimeStream time_event_stream = m_com_handler.m_timestream_handler.GetStream((int)cTimeStreamHandler.eTimestreamSources.BITSCOPE_TIME_EVENTS);
               if (time_event_stream != null) {
                  int last_time_event_index = time_event_stream.GetLastElementTimeIndex();
                  if (m_current_last_time_event_index < last_time_event_index) {
                     m_current_last_time_event_index = last_time_event_index;
                  }
               }
            }
         }
      }

      private void UpdateRefreshButton() {
         // Under Mono the button has its window before the panel has one; hidden until then, it
         // would stay out of the panel's window when that is made.
         if (!this.IsHandleCreated) {
            return;
         }
         // Visibility follows the enabled state, so the button is shown only while a refresh would
         // load something.
         RefreshBtn.Enabled = IsRefreshNeeded();
         RefreshBtn.Visible = RefreshBtn.Enabled;
      }

      #endregion

      #region Events
      private void RefreshBtn_Click(object sender, EventArgs e) {
         // Does nothing when no new data is present, which also makes F5 harmless when the data is
         // up to date.
         if (IsRefreshNeeded()) {
            this.BitscopeControl.RefreshData();
            ResetRefreshNeededFlag();
            UpdateRefreshButton();
         }
      }

      private void cBitscope_ParentChanged(object sender, EventArgs e) {
         // The exact type is compared, so a form derived from cForm takes the scrolling branch
         // instead.
         if ((this.Parent != null) && (BitscopeControl != null) && (this.Parent.GetType() == typeof(cForm))) {
            // Sums the diagram height, the form's vertical padding and its border plus title
            // height. Example: 116 + 4 + 39 gives 159, so the form's client area just fits the
            // diagrams.
            int height = BitscopeControl.Height + this.Parent.Padding.Vertical + (this.Parent.Size.Height - this.Parent.ClientSize.Height);
            this.Parent.MinimumSize = new System.Drawing.Size(this.Parent.MinimumSize.Width, height);
            // Minimum and maximum heights are equal, so the form can be widened but not made
            // taller or shorter.
            this.Parent.MaximumSize = new System.Drawing.Size(int.MaxValue, height);
            this.Parent.Height = height;
            // Scrolling is not needed once the form is sized to the content; inside any other
            // parent the control scrolls instead.
            this.AutoScroll = false;

            cForm form = null;
            if (cSafe.CastTo<cForm>(this.Parent, ref form, false)) {
               // Maximizing is disabled because the height is fixed.
               form.MaximizeBox = false;
            }
         } else {
            this.AutoScroll = true;
         }
      }

      private void BitscopeControl_ViewCountChanged(object sender, EventArgs e) {
         // Re-runs the parent sizing because a change in view count changes the diagram height.
         cBitscope_ParentChanged(null, null);
      }

      private void cBitscope_KeyUp(object sender, KeyEventArgs e) {
         // This handler is attached to the control, the button and the diagram, so F5 works
         // wherever the focus lies.
         if (e.KeyCode == Keys.F5) {
            RefreshBtn_Click(null, null);
         }
      }

      #endregion

      /// <summary>Freigabe der verwendeten Ressourcen</summary>
      /// <param name="disposing">'true', wenn verwaltete Ressourcen freigegeben werden sollen</param>
      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         // The timer is stopped and unhooked before disposal so no Tick reaches a disposed
         // control.
         if (disposing && (m_refresh_check_timer != null)) {
            m_refresh_check_timer.Stop();
            m_refresh_check_timer.Tick -= RefreshCheckTimer;
            m_refresh_check_timer.Dispose();
            m_refresh_check_timer = null;
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Creates the button and diagram control, wires their click, key and view-count events to
      /// the handlers above, and adds both to this control; the button is anchored top-right so it
      /// stays in the corner on resize.
      /// </summary>
      private void InitializeComponent() {
         this.RefreshBtn = new cMediaCheckButton();
         this.BitscopeControl = new cBitscopeControl();
         this.SuspendLayout();
         // 
         // RefreshBtn
         // 
         this.RefreshBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         this.RefreshBtn.BackColor = System.Drawing.Color.Transparent;
         this.RefreshBtn.ButtonText = "";
         this.RefreshBtn.Checked = false;
         this.RefreshBtn.Clickable = true;
         this.RefreshBtn.EnableCheckability = false;
         this.RefreshBtn.EnableHoverAnimation = false;
         this.RefreshBtn.EnableMouseButtonActionByKey = true;
         this.RefreshBtn.FontSizeScale = 1F;
         this.RefreshBtn.HoverAnimationRate = 30;
         this.RefreshBtn.IsVirtualDisabled = false;
         this.RefreshBtn.Location = new System.Drawing.Point(614, 12);
         this.RefreshBtn.Margin = new Padding(2);
         this.RefreshBtn.MediaState = cMediaCheckButton.eMediaState.REFRESH;
         this.RefreshBtn.MediaSymbolYOffset = 4;
         this.RefreshBtn.MinimumSize = new System.Drawing.Size(0, 24);
         this.RefreshBtn.Name = "RefreshBtn";
         this.RefreshBtn.NotOKCheckedColorStart = System.Drawing.Color.Salmon;
         this.RefreshBtn.NotOKCheckedColorStop = System.Drawing.Color.Red;
         this.RefreshBtn.ProgressAnimationRate = 4;
         this.RefreshBtn.ShowFocus = true;
         this.RefreshBtn.ShowProgressAnimation = false;
         this.RefreshBtn.ShowProgressAnimationVertical = false;
         this.RefreshBtn.Size = new System.Drawing.Size(24, 24);
         this.RefreshBtn.TabIndex = 2;
         this.RefreshBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.RefreshBtn.Click += new EventHandler(this.RefreshBtn_Click);
         this.RefreshBtn.KeyUp += new KeyEventHandler(this.cBitscope_KeyUp);
         // 
         // BitscopeControl
         // 
         this.BitscopeControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.BitscopeControl.BackColor = System.Drawing.Color.Transparent;
         this.BitscopeControl.Location = new System.Drawing.Point(0, 2);
         this.BitscopeControl.Margin = new Padding(2);
         this.BitscopeControl.MinimumSize = new System.Drawing.Size(250, 0);
         this.BitscopeControl.Name = "BitscopeControl";
         this.BitscopeControl.NumLines = 1;
         this.BitscopeControl.Size = new System.Drawing.Size(648, 116);
         this.BitscopeControl.TabIndex = 3;
         this.BitscopeControl.ViewCountChanged += new EventHandler(this.BitscopeControl_ViewCountChanged);
         this.BitscopeControl.KeyUp += new KeyEventHandler(this.cBitscope_KeyUp);
         // 
         // cBitscope
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.AutoScroll = true;
         this.Controls.Add(this.RefreshBtn);
         this.Controls.Add(this.BitscopeControl);
         this.DoubleBuffered = true;
         this.Name = "cBitscope";
         this.Size = new System.Drawing.Size(648, 480);
         this.KeyUp += new KeyEventHandler(this.cBitscope_KeyUp);
         this.ParentChanged += new EventHandler(this.cBitscope_ParentChanged);
         this.ResumeLayout(false);
      }
   }
}
