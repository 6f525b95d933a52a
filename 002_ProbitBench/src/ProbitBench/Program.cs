using System;
using System.Threading;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ProbitBench.Tests")]

namespace ProbitBench
{
	// ###########################################################################
	// Program (application start)
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			// This thread's UI context comes first: under Mono every UI context posts through the
			// control made by the first thread that makes one, and the loading window's thread ends.
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			// The loading window runs on its own thread until InitSystem stops it.
			cLoadingWindow.StartThread(null);

			cCommandLine.LoadCommandLines(args);

			// System settings the main window applies in InitSystem.
			cSystemSetting.LoadDefaultSetting();
			cSystemSetting.LoadSetting(cSystemProperties.m_application_path + cSystemProperties.m_probit_bench_system_config_file);
			// Global settings (the splash screen's among them), from the file the splash stores them in.
			cGlobalSetting.LoadDefaultSetting();
			cGlobalSetting.LoadSetting(cGlobalApplication.SYSTEM_CONFIG_FILE);

			Application.Run(new cProbitBenchForm());
		}
	}
	// ###########################################################################
}
