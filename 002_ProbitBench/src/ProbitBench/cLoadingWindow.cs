/*
 * Shows a small borderless, semi-transparent loading bar on its own background thread while the
 * caller keeps working. StartThread sets the shared static flag and text callback, starts that
 * thread, and blocks until the window has been shown. StopThread clears the flag and joins the
 * thread. The window's timer polls the flag every 500 ms, closes the window once the flag is
 * false, and otherwise animates the bar text with dots. A StartThread call made while already
 * loading does nothing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.Threading;

namespace ProbitBench
{
	public class cLoadingWindow : Form
	{
		public delegate string dGetString();
		private static dGetString m_get_string_callback = null;

		/// <summary>
		/// These static fields are shared between the caller's thread and the loading thread.
		/// </summary>
		static bool m_loading = false;
		static Thread m_thread;
		static AutoResetEvent m_shown = new AutoResetEvent( false );
		int cnt;
		System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();

		#region Constructor

		private cLoadingWindow()
		{
			InitializeComponent();

			cnt = 0;
			// The first tick runs directly, so the text is set before the first interval. If the
			// handle does not exist yet, a cleared flag is left for a later tick to close the
			// window.
			TimerTick( null, null );
			m_timer.Tick += new EventHandler( TimerTick );
			m_timer.Interval = 500;
			m_timer.Start();
		}

		void TimerTick( object sender, EventArgs e )
		{
			if( !m_loading )
			{
				if( !IsHandleCreated )
					return;
				m_timer.Stop();
				Close();
				return;
			}
			
			if( m_get_string_callback != null )
			{
				cnt++;
				// cnt cycles through 0 to 3. For example, cnt 2 turns "Loading" into
				// "..Loading..".
				cnt %= 4;
				// The callback is called on the loading thread at every tick.
				string txt = m_get_string_callback();
				for( int i = 0; i < cnt; i++ )
					txt = "." + txt + ".";
				LoadingBar.BarText = txt;
			}
			else
			{
				cnt++;
				cnt %= 4;
				string txt = "Loading";
				for( int i = 0; i < cnt; i++ )
					txt = "." + txt + ".";
				LoadingBar.BarText = txt;
			}
		}

		#endregion

		#region Start / Stop

		public static void StartThread( dGetString get_string_callback )
		{
			if( !m_loading )
			{
				m_loading = true;
				m_get_string_callback = get_string_callback;
				m_thread = new Thread( LoadingThread );
				m_thread.IsBackground = true;
				m_thread.Priority = ThreadPriority.AboveNormal;
				m_thread.Start();

				// Waits until the window is shown: under Mono both threads measure text on one shared
				// graphics context while they build their windows, which crashes when it happens at once.
				m_shown.WaitOne();
			}
		}
		
		private static void LoadingThread()
		{
			cLoadingWindow lw = new cLoadingWindow();
			// The Shown event releases the wait in StartThread.
			lw.Shown += delegate { m_shown.Set(); };
			lw.ShowDialog();
		}

		public static void StopThread()
		{
			if( m_loading )
			{
				m_loading = false;
				try
				{
					m_thread.Join();
					// The callback is cleared only after the thread has ended, so a running tick
					// never finds it half removed.
					m_get_string_callback = null;
				}
				catch { }
			}
		}

		#endregion

		#region Windows Form Designer generated code

		System.ComponentModel.IContainer components = null;
		SkinDesign.PelvoLia.ProgressBar.cProgressBar LoadingBar;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( cLoadingWindow ) );
			LoadingBar = new SkinDesign.PelvoLia.ProgressBar.cProgressBar();
			SuspendLayout();
			// 
			// LoadingBar
			// 
			LoadingBar.BackColor = Color.Transparent;
			LoadingBar.BarText = "Loading";
			LoadingBar.Dock = DockStyle.Fill;
			LoadingBar.Location = new Point( 0, 0 );
			LoadingBar.Margin = new Padding( 2 );
			LoadingBar.MinimumSize = new Size( 0, 14 );
			LoadingBar.Name = "LoadingBar";
			LoadingBar.Position = 100;
			LoadingBar.ShowProgressStatus = false;
			LoadingBar.Size = new Size( 244, 22 );
			LoadingBar.TabIndex = 0;
			// 
			// cLoadingWindow
			// 
			AutoScaleDimensions = new SizeF( 6F, 13F );
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size( 244, 22 );
			ControlBox = false;
			Controls.Add( LoadingBar );
			DoubleBuffered = true;
			FormBorderStyle = FormBorderStyle.None;
			Icon = (Icon)resources.GetObject( "$this.Icon" );
			MaximizeBox = false;
			MaximumSize = new Size( 244, 22 );
			MinimizeBox = false;
			MinimumSize = new Size( 244, 22 );
			Name = "cLoadingWindow";
			Opacity = 0.75;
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
