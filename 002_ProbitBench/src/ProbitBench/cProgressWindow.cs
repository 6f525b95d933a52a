using System;
using System.Windows.Forms;
using System.Drawing;

using ProbitBench.CommunicationHandler.TimeStream;
using ProbitBench.CommunicationHandler.TimeStreamHandler;
using ProbitBench.CommunicationHandler;

namespace ProbitBench
{
	/// <summary>
	/// Modal window that starts an asynchronous timestream read, polls it every 500 ms and closes
	/// itself when the read has ended.
	/// </summary>
	internal class cProgressWindow : Form
	{
		const string ABORT_TEXT = "Abort";
		const string ABORTING_TEXT = "Aborting";

		dSetProgress m_set_progress_callback;
		dSetProgress m_set_progress_invoke;
		Timer m_timer = new Timer();
		bool m_reading;
		bool m_try_abort;
		bool m_aborted;
		bool m_result;
		cCommunicationHandler m_com_handler;
		IAsyncResult m_ar;
		cTimeStreamHandler.dReadFilestream m_read_filestream_delegate;
		
		#region Constructor

		public cProgressWindow()
		{
			InitializeComponent();
			
			m_set_progress_callback = new dSetProgress( SetProgressCallback );
			m_set_progress_invoke = new dSetProgress( SetProgressInvoke );

			try
			{
				// Creates the handle of this window. This is necessary since the constructor of <cProgressWindow> is called from a different thread than <cProgressWindow.Read> is
				CreateHandle();
			}
			catch { }
		}

		#endregion

		#region Read Timestream

		/// <summary>
		/// Reads a file and shows the progress.
		/// </summary>
		/// <param name="com_handler">A reference to the <cCommunicationHandler> in order to start a timestream read.</param>
		/// <param name="filename">The full path to the file.</param>
		/// <param name="start_time">The position in the file where reading starts.</param>
		/// <returns>true if the file is read successfully, false else.</returns>
		public bool Read( cCommunicationHandler com_handler, string filename, ulong start_time )
		{
			return Read( com_handler, filename, start_time, null );
		}

		/// <summary>
		/// Reads a file and shows the progress.
		/// </summary>
		/// <param name="com_handler">A reference to the <cCommunicationHandler> in order to start a timestream read.</param>
		/// <param name="filename">The full path to the file.</param>
		/// <param name="start_time">The position in the file where reading starts.</param>
		/// <param name="override_timestream">Set a custom <cTimeStream> to override the one which is specified by the default Timestream File (if not null). You can specify e.g. the time resultion here.</param>
		/// <returns>true if the file is read successfully, false else.</returns>
		public bool Read( cCommunicationHandler com_handler, string filename, ulong start_time, cTimeStream override_timestream )
		{
			// Only one read at a time: a call while visible or while a read is pending returns
			// false without touching state.
			if( !Visible && com_handler != null && m_com_handler == null && m_ar == null )
			{
				m_com_handler = com_handler;
				m_result = false;
				m_read_filestream_delegate = null;
				// Fills m_read_filestream_delegate by ref; a null result means the read did not
				// start, so Read returns the false set above.
				m_ar = m_com_handler.m_timestream_handler.ReadFilestreamBegin( filename, m_set_progress_callback, ref m_read_filestream_delegate, override_timestream, start_time, null );
				if( m_ar != null )
				{
					m_reading = true;
					m_aborted = false;
					m_try_abort = false;
					// Polls once at once, so a read that has already finished is seen before the
					// first timer interval.
					TimerTick( null, null );
					m_timer.Tick += new EventHandler( TimerTick );
					m_timer.Interval = 500;
					m_timer.Start();
					AbortBtn.Enabled = true;
					AbortBtn.Text = ABORT_TEXT;
					// Blocks until TimerTick closes the window after the read ends.
					ShowDialog();
				}
				// Cleared after the dialog so the guard above lets the window run another Read.
				m_com_handler = null;
				m_ar = null;

				return m_result;
			}
			else
				return false;
		}
		
		/// <summary>
		/// Closing happens on the tick after the read ends, so up to one interval later.
		/// </summary>
		void TimerTick( object sender, EventArgs e )
		{
			if( !m_reading || m_com_handler == null || m_ar == null )
			{
				m_timer.Stop();
				Close();
				return;
			}

			bool result = false, aborted = false;
			// Result and abort state are taken only once the read reports it has ended.
			if( m_com_handler.m_timestream_handler.ReadFilestreamEnd( m_ar, 100, ref result, ref aborted, m_read_filestream_delegate ) )
			{
				m_reading = false;
				m_result = result;
				m_aborted = aborted;
			}
		}
		
		/// <summary>
		/// Runs on the reading thread; Invoke needs the handle created in the constructor and holds
		/// the reader until the bar is updated.
		/// </summary>
		void SetProgressCallback( long min, long max, long current, long est_duration_left_in_s )
		{
			if( m_set_progress_invoke != null )
				Invoke( m_set_progress_invoke, new object[ 4 ] { min, max, current, est_duration_left_in_s } );
		}
		
		void SetProgressInvoke( long min, long max, long current, long est_duration_left_in_s )
		{
			// Equal bounds would give an empty range; widen by one and show full, e.g. min = max =
			// 5 gives range 5..6 at position 6.
			if( max == min )
			{
				max++;
				current = max;
			}
			LoadingBar.Min = min;
			LoadingBar.Max = max;
			LoadingBar.Position = current;
		}

		/// <summary>
		/// Disabled at once so repeated clicks cannot request a second abort.
		/// </summary>
		void AbortBtn_Click( object sender, EventArgs e )
		{
			AbortBtn.Enabled = false;
			AbortBtn.Text = ABORTING_TEXT;
			if( m_reading && m_com_handler != null && m_ar != null && !m_try_abort )
			{
				m_try_abort = true;
				m_com_handler.m_timestream_handler.ReadFilestreamAbort();
			}
		}

		/// <summary>
		/// Returns if the import of the file was aborted due to an error or user interrupt.
		/// </summary>
		/// <returns>true if it was aborted, false else.</returns>
		public bool IsAborted()
		{
			// True as soon as an abort was requested, even if the read ended before it took
			// effect.
			return m_aborted || m_try_abort;
		}

		#endregion

		#region Windows Form Designer generated code

		System.ComponentModel.IContainer components = null;
		SkinDesign.PelvoLia.ProgressBar.cProgressBar LoadingBar;
		SkinDesign.PelvoLia.Button.cButton AbortBtn;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( cProgressWindow ) );
			LoadingBar = new SkinDesign.PelvoLia.ProgressBar.cProgressBar();
			AbortBtn = new SkinDesign.PelvoLia.Button.cButton();
			SuspendLayout();
			// 
			// LoadingBar
			// 
			LoadingBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			LoadingBar.BackColor = Color.Transparent;
			LoadingBar.BarText = "Importing file";
			LoadingBar.Location = new Point( 0, 0 );
			LoadingBar.Margin = new Padding( 2 );
			LoadingBar.MinimumSize = new Size( 0, 14 );
			LoadingBar.Name = "LoadingBar";
			LoadingBar.Position = 100;
			LoadingBar.Size = new Size( 244, 22 );
			LoadingBar.TabIndex = 0;
			// 
			// AbortBtn
			// 
			AbortBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			AbortBtn.BackColor = Color.Transparent;
			AbortBtn.ButtonText = "Abort";
			AbortBtn.Clickable = true;
			AbortBtn.EnableHoverAnimation = false;
			AbortBtn.HoverAnimationRate = 30;
			AbortBtn.Location = new Point( 0, 21 );
			AbortBtn.Margin = new Padding( 2 );
			AbortBtn.MinimumSize = new Size( 0, 24 );
			AbortBtn.Name = "AbortBtn";
			AbortBtn.ProgressAnimationRate = 4;
			AbortBtn.ShowFocus = true;
			AbortBtn.ShowProgressAnimation = false;
			AbortBtn.ShowProgressAnimationVertical = false;
			AbortBtn.Size = new Size( 244, 24 );
			AbortBtn.TabIndex = 1;
			AbortBtn.TextAlignment = ContentAlignment.MiddleCenter;
			AbortBtn.Click += new EventHandler( AbortBtn_Click );
			// 
			// cProgressWindow
			// 
			AutoScaleDimensions = new SizeF( 6F, 13F );
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size( 244, 45 );
			ControlBox = false;
			Controls.Add( AbortBtn );
			Controls.Add( LoadingBar );
			DoubleBuffered = true;
			FormBorderStyle = FormBorderStyle.None;
			Icon = (Icon)resources.GetObject( "$this.Icon" );
			MaximizeBox = false;
			MaximumSize = new Size( 244, 45 );
			MinimizeBox = false;
			MinimumSize = new Size( 244, 22 );
			Name = "cProgressWindow";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Loading...";
			TopMost = true;
			ResumeLayout( false );
		}

		#endregion
	}
}
