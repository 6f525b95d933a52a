/*
 * Lists the `.xml` files of a folder picked in a directory tree and shows each file's name, size
 * in KB and test result in a virtual string grid. Each result comes only from the file name's
 * suffix. Choosing a folder or pressing refresh runs `OpenFolder`, which rebuilds `m_file_list`
 * and its parallel `m_file_result` array. It then refills the grid through `UpdateFileList` and
 * recounts the totals shown in the property grid by `cNavigatorStatus`. The grid stores only line
 * ids and asks `GridGetContent` for text and colours when it draws, so both arrays must stay
 * index-aligned with those ids. Layout and column widths go through the nested
 * `cNavigatorSettings` store and a config file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using CommunicationHandler;
using ConfigHandler;
using SkinDesign.PelvoLia.DirectoryTreeView;
using SkinDesign.PelvoLia.PropertyGrid;
using PelvoLia.StringTable;
using PelvoLia.TextBox;
using SupportLibrary.MessageBox;

namespace Navigator
{
    public partial class cNavigator : UserControl
	{
		#region Const

		/// <summary>
		/// Number of grid rows passed to `InitGrid` in the constructor.
		/// </summary>
		public static int NUM_NAVIGATOR_GUI_ROWS = 10000;

		private const int MINIMUM_WIDTH = 480;
		private const int MINIMUM_HEIGHT = 320;

		private const int DEFAULT_SPLIT_WIDTH = 240;

		/// <summary>
		/// Line height given to the grid as its default before the rows are created.
		/// </summary>
		private const int MINIMUM_LINE_HEIGHT = 21;
		private const int DEFAULT_MINIMUM_LINE_HEIGHT = 14;

		private const int NUM_COLUMNS = 3;

		/// <summary>
		/// Header texts in column order. Their count also caps how many columns `LoadSetting` sets
		/// or adds.
		/// </summary>
		private static readonly string[] DEFAULT_COLUMN_HEADER = new string[]{
					"File name",	
					"File size",
					"Test result",
		};
		/// <summary>
		/// Default widths per column, copied into the settings by
		/// `cNavigatorSettings.LoadDefaultSetting`. Index c matches `DEFAULT_COLUMN_HEADER[c]`.
		/// </summary>
		private static readonly int[] MINIMUM_COLUMN_WIDTH = new int[]{
					320,
					60,
					120,
		};

		private const string INVALID_DIRECTORY = "Unable to open folder or invalid folder name / path.";
		private const string INVALID_DIRECTORY_CAPTION = "Navigator error";

		private const string ADD_LINE_FAIL = "Unable to add a new line. Maybe your system is running out of memory.";
		private const string ADD_LINE_FAIL_CAPTION = "Navigator error";

        /// <summary>
        /// The user's documents folder. It is only the default for the settings' folder path.
        /// </summary>
        public static string DEFAULT_OPEN_FOLDER_PATH = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal).ToString();
		/// <summary>
		/// Used both as the file search pattern (`"*" + extension`) in `OpenFolder`.
		/// </summary>
		public static string DEFAULT_OPEN_RAW_EXTENSION = ".xml";

		private const string OPTION_DIALOG_CAPTION = "Navigator options";


		#endregion

		#region Variables

		private cNavigatorSettings m_settings;
		private CommunicationHandler.cCommunicationHandler m_com_handler;
		private byte m_app_id;

		private cStringLine.dGetContent m_get_content;

		private bool m_online;

		/// <summary>
		/// Full paths of the listed files. A grid line's id is an index into this array and into
		/// `m_file_result`, not a grid row number.
		/// </summary>
		private string[] m_file_list;
		/// <summary>
		/// Test result per file, parallel to `m_file_list`. It is rebuilt in `OpenFolder` from each
		/// file name's suffix.
		/// </summary>
		private Wrapper.eTestResult[] m_file_result;

        private cNavigatorStatus m_status = new cNavigatorStatus();

        private string m_folder_path = "";

		/// <summary>
		/// Set by one check-box handler just before it clears the other box, so the other box's
		/// handler only resets the flag instead of running its own logic.
		/// </summary>
		private bool m_check_sync;

		/// <summary>
		/// Receives the full path of a double-clicked file.
		/// </summary>
		private dImportNotification m_notification;

		private cCell normal_cell;
		/// <summary>
		/// Red style for failed, aborted and insufficient-specified results in left-aligned
		/// columns.
		/// </summary>
		private cCell error_cell = new cCell(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control), System.Drawing.Color.MistyRose, System.Drawing.Color.Black, System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control), System.Drawing.Color.FromArgb(140, 66, 66), System.Drawing.Color.White, System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control), System.Drawing.Color.FromArgb(140, 66, 66), System.Drawing.Color.White, System.Drawing.ContentAlignment.TopLeft);
		/// <summary>
		/// Green style for passed, replaced and skipped results in left-aligned columns.
		/// </summary>
		private cCell ok_cell = new cCell(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control), System.Drawing.Color.Honeydew, System.Drawing.Color.Black, System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control), System.Drawing.Color.SeaGreen, System.Drawing.Color.White, System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control), System.Drawing.Color.SeaGreen, System.Drawing.Color.White, System.Drawing.ContentAlignment.TopLeft);
		private cCell error_cell_file_size = new cCell(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control), System.Drawing.Color.MistyRose, System.Drawing.Color.Black, System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control), System.Drawing.Color.FromArgb(140, 66, 66), System.Drawing.Color.White, System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control), System.Drawing.Color.FromArgb(140, 66, 66), System.Drawing.Color.White, System.Drawing.ContentAlignment.TopRight);
		/// <summary>
		/// The `_file_size` variants use right alignment, chosen in `GridGetContent` only for the
		/// file size column.
		/// </summary>
		private cCell normal_cell_file_size = new cCell(System.Drawing.ContentAlignment.TopRight);
		private cCell ok_cell_file_size = new cCell(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control), System.Drawing.Color.Honeydew, System.Drawing.Color.Black, System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control), System.Drawing.Color.SeaGreen, System.Drawing.Color.White, System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control), System.Drawing.Color.SeaGreen, System.Drawing.Color.White, System.Drawing.ContentAlignment.TopRight);

		public delegate void dImportNotification(string filename);

		#endregion

		#region Event handling

		public cNavigator()
		{
			InitializeComponent();

			// Switches the UI thread to the invariant culture.
			System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

			//Invalidation and double buffering
			this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

			//set size
			this.MinimumSize = new System.Drawing.Size(MINIMUM_WIDTH, MINIMUM_HEIGHT);

			//create settings storage
			m_settings = new cNavigatorSettings();
			//initalize settings
			LoadDefaultSetting();

			//create handle for marshal calls
			try{ CreateHandle(); }
			catch{}
			//initalize dir tree
			DirectoryTreeView.LoadRootNodes();

			//update status
			m_status.ClearStatus(PropertyGrid);

			//init default grid lines
			GridView.DEFAULT_LINE_HEIGHT = (int)MINIMUM_LINE_HEIGHT;
            // The grid is created with its full row capacity once here. `UpdateFileList` later
            // only clears and adds lines.
            GridView.InitGrid(NUM_NAVIGATOR_GUI_ROWS);
			//link get content function
			m_get_content = new cStringLine.dGetContent(GridGetContent);			

			//clear content view and set selector to all
			ShowAllCheck.Checked = true;

			// Checking `ShowAllCheck` just above runs its handler while both file arrays are still
			// null, so the grid starts out cleared.
			SetOnline(false);
		}

		/// <summary>
		/// Replaces any earlier notification callback. With a null handler the stored handler
		/// becomes null and `m_app_id` keeps its previous value.
		/// </summary>
		public void Init(CommunicationHandler.cCommunicationHandler com_handler, byte app_id, dImportNotification notification)
		{
			Uninit();

			if(com_handler != null)
			{
				m_app_id = app_id;
				m_com_handler = com_handler;
			}
			else
			{
				m_com_handler = null;
			}

			m_notification = notification;
		}

		public void Uninit()
		{
			m_notification = null;
		}

		public void LoadDefaultSetting()
		{
			m_settings.LoadDefaultSetting();
			LoadSetting();
		}

		public void LoadSetting(string file)
		{			
			m_settings.LoadSetting(file);
			LoadSetting();
		}

		/// <summary>
		/// Control state is copied into the settings object first, so the file receives the current
		/// size, split and column widths.
		/// </summary>
		public void StoreSetting(string file)
		{
			StoreSetting();
			m_settings.StoreSetting(file);
		}

		public void SetOnline(bool online)
		{
			if((m_online != online) || !online)
			{
				m_online = online;
			}
		}

		#endregion

		#region Load / Store setting

		/// <summary>
		/// Applies the stored values to the control. The first loop renames and resizes the grid's
		/// existing columns. The second appends the rest, bounded by both the stored widths and the
		/// headers. For example, a grid with one column gets column 0 set and columns 1 and 2
		/// added.
		/// </summary>
		private void LoadSetting()
		{
			//load size
			this.Width = m_settings.m_width;
			this.Height = m_settings.m_height;
			//load split
			splitContainer.SplitterDistance = m_settings.m_split_width;

			//load auto snap setting
			GridView.AutoSnap = m_settings.m_auto_snap_enable;

			//load columns size
            for(int c = 0; (c < GridView.GetColumnsNumber()) && ((c < m_settings.m_column_width.Length) && (c < DEFAULT_COLUMN_HEADER.Length)); c++)
            {
                GridView.SetColumn(c, DEFAULT_COLUMN_HEADER[c], m_settings.m_column_width[c]);
            }
            for (int c = GridView.GetColumnsNumber(); (c < m_settings.m_column_width.Length) && (c < DEFAULT_COLUMN_HEADER.Length); c++)
            {
                GridView.AddColumn(DEFAULT_COLUMN_HEADER[c], m_settings.m_column_width[c]);
            }
		}

		/// <summary>
		/// A column whose `GetColumn` call returns false keeps the width already held in the
		/// settings.
		/// </summary>
		private void StoreSetting()
		{
			//clone all variables to settings storage
			m_settings.m_width = (int)this.Width;
			m_settings.m_height = (int)this.Height;
			m_settings.m_split_width = (int)splitContainer.SplitterDistance;

			//store auto snap setting
			m_settings.m_auto_snap_enable = GridView.AutoSnap;

			//store columns size
			for(int c = 0; (c < GridView.GetColumnsNumber()) && (c < m_settings.m_column_width.Length) && (c < DEFAULT_COLUMN_HEADER.Length); c++)
			{
				string header = "";
				int width = 0;

				if(GridView.GetColumn(c, ref header, ref width))
				{
					m_settings.m_column_width[c] = width;
				}
			}
		}

		#endregion

		#region Grid content

		/// <summary>
		/// Builds a line with two nested sub-lines, all carrying the same `line_id`, so whichever
		/// level the grid draws maps back to the same file. If construction throws, an error box is
		/// shown and null is returned.
		/// </summary>
		private cStringLine CreateFileResultLine(int line_id)
		{
			try
			{
                cStringLine line = new cStringLine(m_get_content, line_id);
                cStringLine subline1 = new cStringLine(m_get_content, line_id);
                cStringLine subline2 = new cStringLine(m_get_content, line_id);

                subline1.AddSubValue(subline2);
                line.AddSubValue(subline1);

                return line;
			}
			catch{}

			cMessageBox.Show(ADD_LINE_FAIL, ADD_LINE_FAIL_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);

			return null;
		}

		/// <summary>
		/// Rebuilds the grid from the two arrays and walks only up to the shorter one. With
		/// `failed_only`, only aborted, failed and insufficient-specified files are added. For
		/// example, results passed, failed, aborted give lines with ids 1 and 2. When either array
		/// is null the grid is just cleared.
		/// </summary>
		private void UpdateFileList(bool failed_only)
		{
			GridView.ClearLines();

			if((m_file_list != null) && (m_file_result != null))
			{
				for(int i = 0; i < m_file_list.Length && i < m_file_result.Length; i++)		
				{
					if(failed_only)
					{						
						if((m_file_result[i] == Wrapper.eTestResult.ABORTED) || (m_file_result[i] == Wrapper.eTestResult.FAILED) || (m_file_result[i] == Wrapper.eTestResult.INSUFFICIENT_SPECIFIED))
						{				
							cStringLine line = CreateFileResultLine(i);
							GridView.AddLine(0, ref line, false);
						}						
					}
					else
					{						
						cStringLine line = CreateFileResultLine(i);
						GridView.AddLine(0, ref line, false);
					}					
				}

				GridView.TrimList();
			}			
		}

		/// <summary>
		/// Both callers here pass `show_failure_message` false and `clear_on_failure` true, so a
		/// missing folder silently empties the list. With `clear_on_failure` false, the previous
		/// folder, list and status stay as they were.
		/// </summary>
		private void OpenFolder(string path, bool show_failure_message, bool clear_on_failure)
		{
			bool success = false;

			if(Directory.Exists(path))
			{
				//update variables
				m_folder_path = path;
				success = true;
			}
			else success = false;

			if(success)
			{
				//update file list
				try { m_file_list = Directory.GetFiles(m_folder_path, "*" + DEFAULT_OPEN_RAW_EXTENSION); }
				catch(UnauthorizedAccessException) { m_file_list = new string[0]; }

				//update file result list
				m_file_result = new Wrapper.eTestResult[m_file_list.Length];
				for(int i = 0; i < m_file_result.Length; i++) 
				{
					m_file_result[i] = Wrapper.eTestResult.UNKNOWN;

					// Checks the suffix after a space. For example, `"run 3 failed.xml"` becomes
					// FAILED and `"run.xml"` stays UNKNOWN.
					if(m_file_list[i].EndsWith(" passed.xml")) m_file_result[i] = Wrapper.eTestResult.PASSED;
					else if(m_file_list[i].EndsWith(" failed.xml")) m_file_result[i] = Wrapper.eTestResult.FAILED;
					else if(m_file_list[i].EndsWith(" aborted.xml")) m_file_result[i] = Wrapper.eTestResult.ABORTED;
					else if(m_file_list[i].EndsWith(" replaced.xml")) m_file_result[i] = Wrapper.eTestResult.REPLACED;
					else if(m_file_list[i].EndsWith(" skipped.xml")) m_file_result[i] = Wrapper.eTestResult.SKIPPED;
					else if(m_file_list[i].EndsWith(" insufficient specified.xml")) m_file_result[i] = Wrapper.eTestResult.INSUFFICIENT_SPECIFIED;
				}

				//update lines
				UpdateFileList(ShowFailedOnlyCheck.Checked);

				//update status
				m_status.UpdateStatus(PropertyGrid, m_folder_path, m_file_list, m_file_result);
			}
			else
			{
				if(clear_on_failure)
				{
					//update variables & empty file list
					m_folder_path = "";
					m_file_list = null;
					m_file_result = null;

					UpdateFileList(ShowFailedOnlyCheck.Checked);

					//update status
					m_status.UpdateStatus(PropertyGrid, m_folder_path, m_file_list, m_file_result);
				}

				if(show_failure_message)
				{
					cMessageBox.Show(INVALID_DIRECTORY, INVALID_DIRECTORY_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			
			//update verify content button
			VerifyContentBtn.Enabled = m_folder_path != "";
		}

		/// <summary>
		/// Called by the grid per cell. `line_id` indexes the file arrays and `cell` is set by
		/// reference to the style to draw. The file is read again on each call, so a file removed
		/// since listing throws, and every column shows "unknown" in the plain style.
		/// </summary>
		private string GridGetContent(int column, int row, int line_id, ref cCell cell)
		{
			if(line_id < 0) return "";
			// Ids outside either array give empty text and leave `cell` untouched.
			if((line_id >= m_file_list.Length) || (line_id >= m_file_result.Length)) return "";

			string name_cell = "";
			string size_cell = "";
			string result_cell = "";

			try
			{
				FileInfo fi = new FileInfo(m_file_list[line_id]);

				name_cell = fi.Name;
				// Integer division truncates. For example, 1536 bytes shows "1 KB" and 500 bytes
				// shows "0 KB".
				size_cell = (fi.Length / 1024) + " KB";
				result_cell = "unknown";

				//data
				cell = normal_cell; if(column == (int)eNavigatorGuiColumns.FILE_SIZE) cell = normal_cell_file_size;

				//results
				if(m_file_result[line_id] == Wrapper.eTestResult.PASSED) 
				{
					cell = ok_cell; if(column == (int)eNavigatorGuiColumns.FILE_SIZE) cell = ok_cell_file_size;
					result_cell = "passed";
				}
				else if(m_file_result[line_id] == Wrapper.eTestResult.FAILED) 
				{
					cell = error_cell; if(column == (int)eNavigatorGuiColumns.FILE_SIZE) cell = error_cell_file_size;
					result_cell = "failed";
				}
				else if(m_file_result[line_id] == Wrapper.eTestResult.ABORTED) 
				{
					cell = error_cell; if(column == (int)eNavigatorGuiColumns.FILE_SIZE) cell = error_cell_file_size;
					result_cell = "aborted";
				}
				else if(m_file_result[line_id] == Wrapper.eTestResult.REPLACED) 
				{
					cell = ok_cell; if(column == (int)eNavigatorGuiColumns.FILE_SIZE) cell = ok_cell_file_size;
					result_cell = "replaced";
				}
				else if(m_file_result[line_id] == Wrapper.eTestResult.SKIPPED) 
				{
					cell = ok_cell; if(column == (int)eNavigatorGuiColumns.FILE_SIZE) cell = ok_cell_file_size;
					result_cell = "skipped";
				}
				else if(m_file_result[line_id] == Wrapper.eTestResult.INSUFFICIENT_SPECIFIED) 
				{
					cell = error_cell; if(column == (int)eNavigatorGuiColumns.FILE_SIZE) cell = error_cell_file_size;
					result_cell = "insufficient specified";
				}
			}
			catch
			{
				name_cell = "unknown";
				size_cell = "unknown";
				result_cell = "unknown";

				cell = normal_cell; if(column == (int)eNavigatorGuiColumns.FILE_SIZE) cell = normal_cell_file_size;
			}

			// Text for the requested column. Any other column index gets an empty string.
			switch(column)
			{
					//file name
				case (int)eNavigatorGuiColumns.FILE_NAME:
					return name_cell;

					//file size
				case (int)eNavigatorGuiColumns.FILE_SIZE:
					return size_cell;

					//file result
				case (int)eNavigatorGuiColumns.FILE_RESULT:
					return result_cell;

				default:
					return "";
			}
		}


		#endregion

		#region UI Events

		/// <summary>
		/// Forces this box on and clears the other one, so exactly one filter stays selected. The
		/// flag is raised only when the other box was checked, that is, when clearing it actually
		/// changes its value.
		/// </summary>
		private void ShowAllCheck_ValueChanged(object sender, EventArgs e)
		{
			//check event queue to avoid loops
			if(!m_check_sync)
			{
				//assertion: value = 1
				ShowAllCheck.Checked = true;

				//update opposite by sync variable
				m_check_sync = ShowFailedOnlyCheck.Checked;
				ShowFailedOnlyCheck.Checked = false;

				//update list
				UpdateFileList(ShowFailedOnlyCheck.Checked);
			}
			else m_check_sync = false;
		}

		/// <summary>
		/// Mirror of `ShowAllCheck_ValueChanged`. After the swap, the list is refilled with
		/// failed-only filtering.
		/// </summary>
		private void ShowFailedOnlyCheck_ValueChanged(object sender, EventArgs e)
		{
			//check event queue to avoid loops
			if(!m_check_sync)
			{
				//assertion: value = 1
				ShowFailedOnlyCheck.Checked = true;

				//update opposite by sync variable
				m_check_sync = ShowAllCheck.Checked;
				ShowAllCheck.Checked = false;
				
				//update list
				UpdateFileList(ShowFailedOnlyCheck.Checked);
			}
			else m_check_sync = false;
		}

		private void RefreshFolderContentBtn_Click(object sender, EventArgs e)
		{
			//open folder and reset if failed
			OpenFolder(m_folder_path, false, true);
		}

		/// <summary>
		/// Uses the line's id, not the grid row, to find the file. The callback gets the full path,
		/// and nothing happens when no callback is set.
		/// </summary>
		private void GridView_LineDoubleClick(object sender, int grid_table_row, int grid_table_column, cStringLine line, List<int> line_path)
		{
			//get file id
			int id = line.m_line_id;

			//check variables / assertion
			if(id < 0) return;
			if((id >= m_file_list.Length) || (id >= m_file_result.Length)) return;
			string file_name = m_file_list[id];

			//call callback function
			if(m_notification != null) 
				m_notification(file_name);
		}

		private void DirectoryTreeView_DirectorySelect(string path, bool changed)
		{
			//open folder and reset if failed
			OpenFolder(path, false, true);
		}

		#endregion

		/// <summary>
		/// Imports every listed file into a new test matrix while the loading indicator runs, then
		/// shows the result modally. Both the imports and the `Sleep` of 2000 ms block the calling
		/// thread before the indicator is stopped. Nothing happens when no folder was opened.
		/// </summary>
		private void VerifyContentBtn_Click(object sender, EventArgs e)
		{
			if (m_file_list != null)
			{
				cTestMatrix matrix = new cTestMatrix();

				cLoadingHandler.StartLoading(m_com_handler, "Loading", "Loading complete", "", false, null);

				foreach (string filepath in m_file_list)
					matrix.ImportFile(filepath, true);

				cLoadingHandler.SetTrigger(false);
				System.Threading.Thread.Sleep(2000);
				cLoadingHandler.StopLoading();

				cVerifyDialog dialog = new cVerifyDialog();

				dialog.m_test_matrix = matrix;
				dialog.m_folder_path = this.m_folder_path;
				dialog.ShowDialog();
			}
		}

		#region Status

		/// <summary>
		/// Read-only summary shown in the property grid. Each property returns a counter as text
		/// and has an empty setter, so edits in the grid are discarded. The numbered category names
		/// keep the groups in order under categorized sorting.
		/// </summary>
		[DefaultProperty("Path")]
		public class cNavigatorStatus
		{
			public string m_folder_path;
			public int m_number_files;
			public int m_number_tests;
			public int m_number_passed;
			public int m_number_skipped;
			public int m_number_replaced;
			public int m_number_failed;
			public int m_number_aborted;
			public int m_number_insufficient_specified;

			[DisplayName("Path")]
			[Description("Current selected folder path")]
			[Category("1. Folder")]
			public string Path
			{
				get { return m_folder_path; }
				set { }
			}

			[Category("1. Folder")]
			[DisplayName("Files")]
			[Description("Number of XML files.")]
			public string Files
			{
				get { return m_number_files.ToString(); }
				set { }
			}

			[Category("2. Test sequences")]
			[DisplayName("Total")]
			[Description("Number of evaluable test sequences.")]
			public string Total
			{
				get { return m_number_tests.ToString(); }
				set { }
			}

			[DisplayName("Passed")]
			[Category("3. Passed test sequences")]
			[Description("Number of passed test sequences.")]
			public string Passed
			{
				get { return m_number_passed.ToString(); }
				set { }
			}

			[Category("3. Passed test sequences")]
			[Description("Number of skipped test sequences.")]
			[DisplayName("Skipped")]
			public string Skipped
			{
				get { return m_number_skipped.ToString(); }
				set { }
			}

			[DisplayName("Replaced")]
			[Category("3. Passed test sequences")]
			[Description("Number of replaced tests sequences.")]
			public string Replaced
			{
				get { return m_number_replaced.ToString(); }
				set { }
			}

			[Description("Number of failed test sequences.")]
			[Category("4. Failed test sequences")]
			[DisplayName("Failed")]
			public string Failed
			{
				get { return m_number_failed.ToString(); }
				set { }
			}

			[DisplayName("Aborted")]
			[Description("Number of aborted test sequences.")]
			[Category("4. Failed test sequences")]
			public string Aborted
			{
				get { return m_number_aborted.ToString(); }
				set { }
			}

			[Description("Number of insufficient specified test sequences.")]
			[DisplayName("Insufficient specified")]
			[Category("4. Failed test sequences")]
			public string InsufficientSpecified
			{
				get { return m_number_insufficient_specified.ToString(); }
				set { }
			}

			public cNavigatorStatus()
			{
				ClearStatus(null);
			}

			/// <summary>
			/// Counts results per kind. Files is the result array's length, while Total skips
			/// UNKNOWN and UNKNOWN_ABORT. For example, two passed, one failed and two unknown give
			/// Files 5, Total 3, Passed 2, Failed 1. The grid is then pointed at this object, as in
			/// `ClearStatus`, so it shows the new values.
			/// </summary>
			public void UpdateStatus(System.Windows.Forms.PropertyGrid grid, string path, string[] file_list, Wrapper.eTestResult[] file_result)
			{
				int number_files = 0;
				int number_tests = 0;
				int number_passed = 0;
				int number_failed = 0;
				int number_aborted = 0;
				int number_skipped = 0;
				int number_replaced = 0;
				int number_insufficient_specified = 0;

				if((file_list != null) && (file_result != null))
				{
					number_files = file_result.Length;

					for(int i = 0; i < file_result.Length; i++)
					{
						//count evaluable results only
						if((file_result[i] == Wrapper.eTestResult.UNKNOWN) || (file_result[i] == Wrapper.eTestResult.UNKNOWN_ABORT)) continue;

						number_tests++;

						// Result kinds not listed here still count toward Total but toward no
						// other counter.
						switch(file_result[i])
						{
							case Wrapper.eTestResult.PASSED:
								number_passed++;
								break;
							case Wrapper.eTestResult.FAILED:
								number_failed++;
								break;
							case Wrapper.eTestResult.ABORTED:
								number_aborted++;
								break;
							case Wrapper.eTestResult.SKIPPED:
								number_skipped++;
								break;
							case Wrapper.eTestResult.REPLACED:
								number_replaced++;
								break;
							case Wrapper.eTestResult.INSUFFICIENT_SPECIFIED:
								number_insufficient_specified++;
								break;
						}
					}
				}

				m_folder_path = path;
				m_number_files = number_files;
				m_number_tests = number_tests;
				m_number_passed = number_passed;
				m_number_failed = number_failed;
				m_number_aborted = number_aborted;
				m_number_skipped = number_skipped;
				m_number_replaced = number_replaced;
				m_number_insufficient_specified = number_insufficient_specified;

				if(grid != null) grid.SelectedObject = this;
			}

			/// <summary>
			/// Zeroes all counters. The constructor passes null because no grid exists yet.
			/// </summary>
			public void ClearStatus(System.Windows.Forms.PropertyGrid grid)
			{
				m_folder_path = "";
				m_number_files = 0;
				m_number_tests = 0;
				m_number_passed = 0;
				m_number_failed = 0;
				m_number_aborted = 0;
				m_number_skipped = 0;
				m_number_replaced = 0;
				m_number_insufficient_specified = 0;

				if(grid != null) grid.SelectedObject = this;
			}
		}

		#endregion

		#region Settings

		/// <summary>
		/// Holds control layout values and reads or writes them as named variables through
		/// `cConfigHandler`.
		/// </summary>
		private class cNavigatorSettings
		{
			/// <summary>
			/// Keys in the config file. The last entry gets the column index appended, giving
			/// `column_width0`, `column_width1` and `column_width2`.
			/// </summary>
			private string[] m_parameter_name;

			public int m_width;
			public int m_height;
			public int m_split_width;
			public bool m_auto_snap_enable;
			public string m_folder_path;
			public int[] m_column_width;

			public cNavigatorSettings()
			{
				m_column_width = new int[NUM_COLUMNS];

				m_parameter_name = new string[]{
					"width",
					"height",
					"split_width",
					"auto_snap",
					"folder_path",
					"column_width",
				};

				LoadDefaultSetting();
			}

			/// <summary>
			/// Defaults equal the minimum control size, the default split width and
			/// `MINIMUM_COLUMN_WIDTH`.
			/// </summary>
			public void LoadDefaultSetting()
			{
				m_width = MINIMUM_WIDTH;
				m_height = MINIMUM_HEIGHT;
				m_split_width = DEFAULT_SPLIT_WIDTH;
				m_auto_snap_enable = true;
				m_folder_path = DEFAULT_OPEN_FOLDER_PATH;

				for(int c = 0; c < NUM_COLUMNS; c++)
				{
					m_column_width[c] = MINIMUM_COLUMN_WIDTH[c];
				}
			}

			public bool LoadSetting(string file)
			{
				cConfigHandler config = new cConfigHandler(file, true);
				bool success = true;

				// `&=` is not short-circuiting, so every variable is still read after a failed
				// one, and the result is false if any read failed.
				success &= config.ReadVariable(m_parameter_name[0], ref m_width);
				success &= config.ReadVariable(m_parameter_name[1], ref m_height);
				success &= config.ReadVariable(m_parameter_name[2], ref m_split_width);
				success &= config.ReadVariable(m_parameter_name[3], ref m_auto_snap_enable);
				success &= config.ReadVariable(m_parameter_name[4], ref m_folder_path);

				for(int c = 0; c < NUM_COLUMNS; c++)
				{
					success &= config.ReadVariable(m_parameter_name[5] + c, ref m_column_width[c]);
				}

				return success;
			}

			public bool StoreSetting(string file)
			{
				cConfigHandler config = new cConfigHandler(file, true);
				bool success = true;

				success &= config.WriteVariable(m_parameter_name[0], (object)m_width);
				success &= config.WriteVariable(m_parameter_name[1], (object)m_height);
				success &= config.WriteVariable(m_parameter_name[2], (object)m_split_width);
				success &= config.WriteVariable(m_parameter_name[3], (object)m_auto_snap_enable);
				success &= config.WriteVariable(m_parameter_name[4], m_folder_path);

				for(int c = 0; c < NUM_COLUMNS; c++)
				{
					success &= config.WriteVariable(m_parameter_name[5] + c, (object)m_column_width[c]);
				}

				// The variables are written to the handler first, then `WriteCache` is called
				// last. Its result joins the combined success value.
				success &= config.WriteCache();

				return success;
			}
		}

		#endregion
	}
}
