/*
 * Shows a welcome dialog built from the program version and a fixed intro text, and reports
 * whether it was closed with Cancel.
 */
using System.Windows.Forms;

namespace ProbitBench {
    internal static class cHelp {

		#region "external variables"

		private static string WELCOME_TEXT = "Welcome to ProbitBench V" + cGlobalApplication.m_program_version + " !";
        private static string INTRO_TEXT = 
            "For the first steps use our support information available online. Please refer to the following links.\r\n\r\n\r\n" +
            "Tutorials: https://support.example/legacy/index.php?page=support&menu=42 \r\n\r\n" +
            "Downloads & FAQ: https://support.example/legacy/index.php?page=support&menu=1";

		#endregion

		/// <summary>
		/// Returns true only when ShowDialog yields Cancel; any exception while building or showing
		/// the window is swallowed and gives false.
		/// </summary>
		public static bool ShowIntro() {

            bool return_value = false;

            try {
				cInfoWindow w = new cInfoWindow(640, 480, null, "Don't show again!", true);
				w.SetText(10, INTRO_TEXT, WELCOME_TEXT);

				if (w.ShowDialog() == DialogResult.Cancel) {
					return_value = true;
				}

				w.Close();
			} catch { }

            return return_value;
		}

	}
}
