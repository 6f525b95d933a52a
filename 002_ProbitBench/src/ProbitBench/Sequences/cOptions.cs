/*
 * Lets the user edit the protocol-file settings held in the public fields and four option sets.
 * Three of the sets are shown in property grids; the generic set gets one virtual-mode grid per
 * option category. Options_Load copies the fields into the controls, snapshots the preamble- and
 * registration-relevant options as strings, and then BuildDataGrid rebuilds the category tabs.
 * Grid cells reach the generic options only through the GetOptionValue and SetOptionValue
 * callbacks held in each cell's value description. OKBtn_Click writes the controls back to the
 * fields, checks the log file name and path, and compares fresh option strings with the Load
 * snapshots, asking the user to confirm before it closes with OK.
 */
#region Using Directives

using ProbitBench.SequenceWrapper;

using PelvoLia.DataGridView;

using GeneralInterfaces;

using SkinDesign;
using SkinDesign.PelvoLia.Form;

using SupportLibrary.MessageBox;
using SupportLibrary.Numbers;
using SupportLibrary.Safe;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#endregion

namespace ProbitBench.Sequences {

	#region Declarations

	/// <summary>
	/// Derives from cForm, whose InitDrawing is overridden below; the designer code turns the
	/// control box off, and OKBtn_Click and CancelBtn_Click each set DialogResult before closing.
	/// </summary>
	internal class cOptions : cForm {

		/// <summary>
		/// Error texts for the three log-file checks in OKBtn_Click, all shown under
		/// INVALID_FILENAME_CAPTION.
		/// </summary>
		private const string INVALID_FILENAME = "The specified file name is invalid.\r\nThese characters are not allowed: /\\:*?\"<>|.";
		private const string INVALID_FILENAME_LENGTH = "The specified file path and name is too long.\r\nPlease enter a shorter file path or file name.";
		private const string INVALID_FILENAME_CREATION = "The specified file path does not allow file creation.\r\nPlease enter another file path.";
		private const string INVALID_FILENAME_CAPTION = "Sequences error";

		/// <summary>
		/// OKBtn_Click replaces &lt;changed_parts&gt; with the report from
		/// HasRegistrationRelevantParametersChanged before showing this Yes/No warning.
		/// </summary>
		private const string REGISTRATION_RELEVANT_OPTION_CHANGED_WARNING = "One or more parameters of the following parts have been changed:\r\n<changed_parts>\r\n\r\nIMPORTANT: These parameters are used for creation of registration file.\r\nThis will result in a new test set and cannot be combined with previous tests.\r\n\r\nAre you sure to proceed?";
		private const string REGISTRATION_RELEVANT_OPTION_CHANGED_WARNING_CAPTION = "Sequences warning";

		/// <summary>
		/// Same placeholder scheme as above, filled from HasPreambleRelevantParameterChanged and
		/// shown with an information icon.
		/// </summary>
		private const string PREAMBLE_RELEVANT_OPTION_CHANGED = "One or more parameters of the following parts have been changed:\r\n<changed_parts>\r\n\r\nChanges will only take place after running the corresponding preamble(s) again.\r\n\r\nAre you sure to proceed?";
		private const string PREAMBLE_RELEVANT_OPTION_CHANGED_CAPTION = "Sequences information";

		#region Settings

		/// <summary>
		/// Protocol-file settings: Options_Load copies them into the check boxes and text boxes,
		/// and OKBtn_Click writes the controls back before validating, so a rejected OK still
		/// leaves the new values in these fields.
		/// </summary>
		public bool m_ask_user_for_save_log;
		public string m_log_file_path;
		public string m_log_file_name;
		public bool m_use_timestamp;
		public bool m_create_subfolder;
		public bool m_filter_timing_tags;

		/// <summary>
		/// Option objects edited in place: the three property grids bind them directly as
		/// SelectedObject, and the generic grid cells write through SetOptionValue, so each edit
		/// lands in these objects as soon as the user makes it.
		/// </summary>
		public cSequencesOptions m_test_system_options = new cSequencesOptions();
		public cSequencesEd1Options m_ed1_test_options = new cSequencesEd1Options();
		public cSequencesEd2Options m_ed2_test_options = new cSequencesEd2Options();
		public cSequencesGenericOptions m_generic_test_options = new cSequencesGenericOptions();

		/// <summary>
		/// Snapshots taken in Options_Load before any editing, with one string per
		/// preamble-relevant option; in the generic pair, category name j belongs to option list j.
		/// </summary>
		public List<string> m_test_system_options_preamble_relevant;
		public List<string> m_ed1_test_options_preamble_relevant;
		public List<string> m_ed2_test_options_preamble_relevant;
		public List<string> m_generic_test_options_category_names_preamble_relevant;
		public List<List<string>> m_generic_test_options_preamble_relevant;

		/// <summary>
		/// Registration-relevant counterparts of the preamble snapshots, compared the same way by
		/// HasRegistrationRelevantParametersChanged.
		/// </summary>
		public List<string> m_test_system_options_registration_relevant;
		public List<string> m_ed1_test_options_registration_relevant;
		public List<string> m_ed2_test_options_registration_relevant;
		public List<string> m_generic_test_options_category_names_registration_relevant;
		public List<List<string>> m_generic_test_options_registration_relevant;

		#endregion

		#region Other

		/// <summary>
		/// Grids created by BuildDataGrid; InitDrawing gives the scaled font only to the grids
		/// listed here at the moment it runs.
		/// </summary>
		public List<cDataGridView> m_data_grids = new List<cDataGridView>();

		#endregion

		#endregion

		#region Construction and Destruction

		/// <summary>
		/// InitDrawing must follow InitializeComponent because it sets fonts on the
		/// designer-created property grids; m_data_grids is still empty at this point, so no
		/// generic grid gets its font from this call.
		/// </summary>
		public cOptions() {
			InitializeComponent();
			InitDrawing();

			// log filter options are only visible when enabled by command line
			this.label23.Visible = cCommandLine.m_sequence_enable_log_filter_options;
			this.FilterTimingTagsCheck.Visible = cCommandLine.m_sequence_enable_log_filter_options;
		}

		#endregion

		#region Event-handling

		/// <summary>
		/// Runs on the form's Load event, before the user can edit anything, so the snapshots taken
		/// below hold the values the dialog opened with.
		/// </summary>
		private void Options_Load(object sender, EventArgs e) {
			AskCheck.Checked = m_ask_user_for_save_log;
			PathText.Text = m_log_file_path;
			NameText.Text = m_log_file_name;
			UseTimestampCheck.Checked = m_use_timestamp;
			CreateSubfolderCheck.Checked = m_create_subfolder;
			FilterTimingTagsCheck.Checked = m_filter_timing_tags;

			// The path and name panel is usable only when the user is not asked for a file each
			// time; AskCheck_ValueChanged keeps this rule in step afterwards.
			ProtocolPanel.Enabled = !AskCheck.Checked;

			// Tab titles come from each option set's OptionsGroupName and replace the designer
			// texts; the change reports later use these titles as section headers.
			TestSystemParametersPage.Text = m_test_system_options.OptionsGroupName;
			TestSystemParametersPropertyGrid.SelectedObject = m_test_system_options;
			TestSystemParametersPropertyGrid.Refresh();
			Ed1ParametersPage.Text = m_ed1_test_options.OptionsGroupName;
			Ed1ParametersPropertyGrid.SelectedObject = m_ed1_test_options;
			Ed1ParametersPropertyGrid.Refresh();
			Ed2ParametersPage.Text = m_ed2_test_options.OptionsGroupName;
			Ed2ParametersPropertyGrid.SelectedObject = m_ed2_test_options;
			Ed2ParametersPropertyGrid.Refresh();

			// ToStringList gives one string per option carrying the flag, in an order the
			// Has...Changed methods compare index by index.
			m_test_system_options_preamble_relevant = m_test_system_options.ToStringList(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.preamble_relevant);
			m_ed1_test_options_preamble_relevant = m_ed1_test_options.ToStringList(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.preamble_relevant);
			m_ed2_test_options_preamble_relevant = m_ed2_test_options.ToStringList(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.preamble_relevant);
			// ToStringListAllCategories returns one string list per category and fills the
			// matching category names through the ref argument.
			m_generic_test_options_preamble_relevant = m_generic_test_options.ToStringListAllCategories(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.preamble_relevant, ref m_generic_test_options_category_names_preamble_relevant);

			m_test_system_options_registration_relevant = m_test_system_options.ToStringList(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.registration_relevant);
			m_ed1_test_options_registration_relevant = m_ed1_test_options.ToStringList(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.registration_relevant);
			m_ed2_test_options_registration_relevant = m_ed2_test_options.ToStringList(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.registration_relevant);
			m_generic_test_options_registration_relevant = m_generic_test_options.ToStringListAllCategories(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.registration_relevant, ref m_generic_test_options_category_names_registration_relevant);

			BuildDataGrid();
		}

		/// <summary>
		/// Resets the tab control to the three fixed pages, then adds one tab with one virtual-mode
		/// grid for each distinct generic option category. Clearing first keeps a repeated Load
		/// from stacking duplicate category tabs.
		/// </summary>
		private void BuildDataGrid() {
			this.tabControl1.Controls.Clear();
			this.tabControl1.Controls.Add(this.TestSystemParametersPage);
			this.tabControl1.Controls.Add(this.Ed1ParametersPage);
			this.tabControl1.Controls.Add(this.Ed2ParametersPage);

			// With no generic options or no option lists, only the three fixed tabs remain.
			if (m_generic_test_options == null) { return; }
			if (m_generic_test_options.m_category_options_list == null) { return; }

			// Collects distinct category names in first-seen order and skips null option lists;
			// for lists [[a:X, b:Y], [c:X]] this gives X then Y, so X's tab comes first.
			List<string> meta_category_list = new List<string>();
			foreach (List<aTestsequenceOptions.cOption> options in m_generic_test_options.m_category_options_list) {
				if (options != null) {
					foreach (aTestsequenceOptions.cOption option in options) {
						if (!meta_category_list.Contains(option.m_category)) {
							meta_category_list.Add(option.m_category);
						}
					}
				}
			}
			if (meta_category_list.Count == 0) { return; }

			// Each pass builds one tab whose grid lists only the options of this category.
			foreach (string category in meta_category_list) {
				this.m_data_grids.Clear();

				TabPage tab_page = new TabPage();
				tab_page.Name = "GenericTestParametersPage";
				tab_page.Text = category;
				tab_page.BackColor = Color.White;
				tab_page.ForeColor = Color.Black;
				tab_page.BorderStyle = BorderStyle.None;
				this.tabControl1.Controls.Add(tab_page);

				#region Build DataGridView

				cDataGridView grid = new cDataGridView();
				tab_page.Controls.Add(grid);
				tab_page.BorderStyle = BorderStyle.None;
				// The grid takes the test-system property grid's position and size so the category
				// tabs line up with the fixed tabs.
				grid.Location = new System.Drawing.Point(this.TestSystemParametersPropertyGrid.Location.X, this.TestSystemParametersPropertyGrid.Location.Y);
				grid.Size = new System.Drawing.Size(this.TestSystemParametersPropertyGrid.Size.Width, this.TestSystemParametersPropertyGrid.Size.Height);
				grid.AllowUserToAddRows = false;
				grid.AllowUserToDeleteRows = false;
				grid.AllowUserToOrderColumns = true;
				grid.AllowUserToResizeColumns = false;
				grid.AllowUserToResizeRows = false;
				grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;
				grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
				grid.BackgroundColor = Color.FromKnownColor(KnownColor.AppWorkspace);
				grid.BorderStyle = BorderStyle.Fixed3D;
				grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
				grid.ColumnHeadersVisible = false;
				grid.Name = "GenericOptionsDataGrid";
				grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
				grid.ShowCellToolTips = false;
				grid.ShowEditingIcon = false;
				// In virtual mode the grid keeps no values itself: CellValueNeeded and
				// CellValuePushed fetch and store them through the cDataGridCell found in each
				// cell's Tag.
				grid.VirtualMode = true;
				grid.CellContentClick += new DataGridViewCellEventHandler(GenericOptionsDataGrid_CellContentClicked);
				grid.CellValueChanged += new DataGridViewCellEventHandler(GenericOptionsDataGrid_CellValueChanged);
				grid.CellValueNeeded += new DataGridViewCellValueEventHandler(GenericOptionsDataGrid_CellValueNeeded);
				grid.CellValuePushed += new DataGridViewCellValueEventHandler(GenericOptionsDataGrid_CellValuePushed);
				grid.ShowCellToolTips = true;
				grid.CellToolTipTextNeeded += new DataGridViewCellToolTipTextNeededEventHandler(GenericOptionsDataGrid_CellToolTipNeeded);

				// Build header and data
				int header_width_0 = 2 * grid.Width / 3 - 2;
				cDataGridHeader header_0 = new cDataGridHeader(0, "Value", 0, header_width_0);
				header_0.m_header_alignment = DataGridViewContentAlignment.TopCenter;
				List<cDataGridCell> cells_0 = new List<cDataGridCell>();

				List<cDataGridHeader> headers_1 = new List<cDataGridHeader>();
				// id1 counts every option of every non-null list, not only this category's, so a
				// header id is the option's position across all lists; in the example above, c
				// gets id 2 on tab X.
				int id1 = -1;
				foreach (List<aTestsequenceOptions.cOption> options in this.m_generic_test_options.m_category_options_list) {
					if (options != null) {
						foreach (aTestsequenceOptions.cOption option in options) {
							id1++;
							if (option.m_category == category) {
								// One row header and one cell per option of this category, so row
								// order follows the option lists.
								cDataGridHeader header_1 = new cDataGridHeader(id1, option.ToString(false, true), 0, header_width_0);
								header_1.m_header_alignment = DataGridViewContentAlignment.TopLeft;
								headers_1.Add(header_1);

								object value = option.GetOptionValueString();
								cDataGridCell cell = null;
								// Cell type is chosen by option kind in this order: enumerations
								// get a combo box listing option.Enumerations, switching and file
								// options get a button, and every other option a text box. Each
								// value description holds the option as its access object, with
								// GetOptionValue and SetOptionValue as getter and setter.
								if (option.IsEnumerationType) {
									cDataGridValueDescription value_description = new cDataGridValueDescription(header_0.m_name, typeof(cDataGridComboBox), header_0.m_id, eConvertToValue.NONE, option);
									value_description.m_get_value = this.GetOptionValue;
									value_description.m_set_value = this.SetOptionValue;

									List<object> items = new List<object>();
									items.AddRange(option.Enumerations);
									cell = new cDataGridComboBox(header_0.m_id, value, null, items, value_description);
									cell.m_content_alignment = DataGridViewContentAlignment.TopLeft;
								} else if (option.IsSwitchingType) {
									cDataGridValueDescription value_description = new cDataGridValueDescription(header_0.m_name, typeof(cDataGridButton), header_0.m_id, eConvertToValue.NONE, option);
									value_description.m_get_value = this.GetOptionValue;
									value_description.m_set_value = this.SetOptionValue;

									cell = new cDataGridButton(header_0.m_id, value, null, value_description);
									cell.m_content_alignment = DataGridViewContentAlignment.TopLeft;
									cell.m_use_content_as_tooltip = true;
								} else if (option.IsFileType) {
									cDataGridValueDescription value_description = new cDataGridValueDescription(header_0.m_name, typeof(cDataGridButton), header_0.m_id, eConvertToValue.NONE, option);
									value_description.m_get_value = this.GetOptionValue;
									value_description.m_set_value = this.SetOptionValue;

									cell = new cDataGridButton(header_0.m_id, value, null, value_description);
									cell.m_content_alignment = DataGridViewContentAlignment.TopLeft;
									cell.m_use_content_as_tooltip = true;
								} else {
									cDataGridValueDescription value_description = new cDataGridValueDescription(header_0.m_name, typeof(cDataGridTextBox), header_0.m_id, eConvertToValue.NONE, option);
									value_description.m_get_value = this.GetOptionValue;
									value_description.m_set_value = this.SetOptionValue;

									cell = new cDataGridTextBox(header_0.m_id, value, null, value_description);
									cell.m_content_alignment = DataGridViewContentAlignment.TopLeft;
								}
								if (cell != null) {
									cells_0.Add(cell);
								}
							}
						}
					}
				}

				// The table has one row per option of this category (headers_1 as row headers,
				// dimension0) and a single Value column built from cells_0 (dimension1 is 1).
				List<cDataGridHeader> headers_0 = new List<cDataGridHeader>();
				headers_0.Add(header_0);
				List<List<cDataGridCell>> cells_1 = new List<List<cDataGridCell>>();
				cells_1.Add(cells_0);
				int dimension0 = headers_1.Count;
				int dimension1 = cells_1.Count;
				cDataGridTable table = new cDataGridTable(dimension0, dimension1);
				table.SetHeadersDim0(headers_1);
				table.SetHeadersDim1(headers_0);
				for (int i1 = 0; i1 < dimension1; i1++) {
					table.SetDim1(i1, cells_1[i1]);
				}

				// After building, rows switch from AllCellsExceptHeaders to AllCells and the value
				// column wraps its text, so rows grow to fit long values or long header text.
				grid.BuildFromDataGridTable(table, false);
				grid.LastColumnVScrollAdjust = true;
				grid.Columns[0].Width = grid.Width - header_width_0 - 4;
				grid.Columns[0].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
				grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
				this.m_data_grids.Add(grid);
				#endregion
			}
		}

		/// <summary>
		/// Setter callback for every generic option cell. Switching and file options ignore
		/// new_cell_value and open their own dialog, writing the option only when the user
		/// confirms; all other options take the cell value as a string.
		/// </summary>
		private void SetOptionValue(object new_cell_value, object access_object) {
			if (access_object != null) {
				aTestsequenceOptions.cOption option = null;
				// access_object is the option stored in the value description; when the cast
				// yields null, nothing is written.
				cSafe.CastTo<aTestsequenceOptions.cOption>(access_object, ref option, true);
				if (option != null) {
					if (option.IsSwitchingType) {
						// The switch value is read as a long, and the editor works on a copy of
						// the mapper built from it, so cancelling leaves the option unchanged.
						long value = (long)option.GetOptionValue();
						cSwitchMapper switch_mapper = new cSwitchMapper(false);
						switch_mapper.SetFromValue(value);
						using (cSwitchMapperEditorForm editor = new cSwitchMapperEditorForm()) {
							editor.SetSwitchMapper(switch_mapper.GetCopy());
							// A failure while setting the caption is ignored, so the editor still
							// opens.
							try {
								editor.Text = option.m_view_name;
							} catch (Exception) {
							}
							if (editor.ShowDialog() == DialogResult.OK) {
								cSwitchMapper new_switch_mapper = editor.GetSwitchMapper();
								if (new_switch_mapper != null) {
									option.SetOptionValue(new_switch_mapper.GetValue());
								}
							}
						}
					} else if (option.IsFileType) {
						// The dialog starts in the folder of the current file, and a null value
						// leaves InitialDirectory unset. Any exception inside the try, for example
						// from an unusable path in the current value, is swallowed, and the option
						// keeps its value.
						string value = (string)option.GetOptionValue();
						try {
							OpenFileDialog file_open_dialog = new OpenFileDialog();
							file_open_dialog.Multiselect = false;
							file_open_dialog.CheckFileExists = true;
							file_open_dialog.CheckPathExists = true;
							if (value != null) {
								file_open_dialog.InitialDirectory = Path.GetDirectoryName(value);
							} else {
								file_open_dialog.InitialDirectory = null;
							}
							if (file_open_dialog.ShowDialog() == DialogResult.OK) {
								// Only a file that exists is stored.
								if (File.Exists(file_open_dialog.FileName)) {
									option.SetOptionValueString(file_open_dialog.FileName);
								}
							}
						} catch (Exception) {
						}
					} else {
						// Text box and combo box cells end up here; SetOptionValueString receives
						// null when the cell value is null.
						string new_value = null;
						if (new_cell_value != null) {
							cSafe.CastTo<string>(new_cell_value, ref new_value, false);
						}
						option.SetOptionValueString(new_value);
					}
				}
			}
		}

		/// <summary>
		/// Getter callback that turns the option into display text. A cSwitchMapper formats
		/// switching values, a null file value shows option.NullString, and other options use
		/// GetOptionValueString; without a usable option the text is "n.a.".
		/// </summary>
		private object GetOptionValue(object access_object) {
			if (access_object != null) {
				aTestsequenceOptions.cOption option = null;
				cSafe.CastTo<aTestsequenceOptions.cOption>(access_object, ref option, true);
				if (option != null) {
					if (option.IsSwitchingType) {
						long value = (long)option.GetOptionValue();
						cSwitchMapper switch_mapper = new cSwitchMapper(false);
						switch_mapper.SetFromValue(value);
						return switch_mapper.ToString();
					} else if (option.IsFileType) {
						string value = (string)option.GetOptionValue();
						if (value == null) {
							value = option.NullString;
						}
						return value;
					} else {
						return option.GetOptionValueString();
					}
				}
			}
			return "n.a.";
		}

		/// <summary>
		/// Finds the cDataGridCell kept in the Tag of the grid cell an event refers to. A header
		/// position (row or column index -1), or a sender that is not a cDataGridView, gives null.
		/// There are two overloads because the value events and the cell events use unrelated
		/// argument types.
		/// </summary>
		private cDataGridCell GetTagCell(object sender, DataGridViewCellValueEventArgs e) {
			cDataGridCell cell = null;
			if (sender != null) {
				cDataGridView grid = null;
				if (cSafe.CastTo<cDataGridView>(sender, ref grid, false)) {
					if ((e.RowIndex >= 0) && (e.ColumnIndex >= 0)) {
						if (grid.Rows[e.RowIndex].Cells[e.ColumnIndex] != null) {
							cSafe.CastTo<cDataGridCell>(grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag, ref cell, false);
						}
					}
				}
			}
			return cell;
		}

		/// <summary>
		/// Same lookup for DataGridViewCellEventArgs, also used by the tooltip handler, whose
		/// arguments derive from that type.
		/// </summary>
		private cDataGridCell GetTagCell(object sender, DataGridViewCellEventArgs e) {
			cDataGridCell cell = null;
			if (sender != null) {
				cDataGridView grid = null;
				if (cSafe.CastTo<cDataGridView>(sender, ref grid, false)) {
					if ((e.RowIndex >= 0) && (e.ColumnIndex >= 0)) {
						if (grid.Rows[e.RowIndex].Cells[e.ColumnIndex] != null) {
							cSafe.CastTo<cDataGridCell>(grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag, ref cell, false);
						}
					}
				}
			}
			return cell;
		}

		/// <summary>
		/// Swallows the Return key by marking it handled.
		/// </summary>
		private void GenericOptionsDataGrid_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {
				e.Handled = true;
			}
		}

		/// <summary>
		/// Clicks on button cells call SetCellValue with null. SetOptionValue, the setter these
		/// button cells are given, ignores the value for switching and file options. The exact type
		/// check skips subclasses of cDataGridView.
		/// </summary>
		private void GenericOptionsDataGrid_CellContentClicked(object sender, DataGridViewCellEventArgs e) {
			if (sender != null) {
				if (sender.GetType() == typeof(cDataGridView)) {
					cDataGridCell cell = GetTagCell(sender, e);
					if (cell != null) {
						if (cell.GetType() == typeof(cDataGridButton)) {
							cell.SetCellValue(null);
						}
					}
				}
			}
		}

		private void GenericOptionsDataGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
			if (sender != null) {
				if (sender.GetType() == typeof(cDataGridView)) {
					cDataGridCell cell = GetTagCell(sender, e);
				}
			}
		}

		/// <summary>
		/// Virtual-mode read: the grid asks for each displayed value and gets cell.GetCellValue();
		/// a cell without a tagged cDataGridCell keeps the grid's empty value.
		/// </summary>
		private void GenericOptionsDataGrid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {
			if (sender != null) {
				if (sender.GetType() == typeof(cDataGridView)) {
					cDataGridCell cell = GetTagCell(sender, e);
					if (cell != null) {
						e.Value = cell.GetCellValue();
					}
				}
			}
		}

		/// <summary>
		/// Virtual-mode write: committed edits from text box and combo box cells are passed to
		/// cell.SetCellValue.
		/// </summary>
		private void GenericOptionsDataGrid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e) {
			if (sender != null) {
				if (sender.GetType() == typeof(cDataGridView)) {
					cDataGridCell cell = GetTagCell(sender, e);
					if (cell != null) {
						cell.SetCellValue(e.Value);
					}
				}
			}
		}

		/// <summary>
		/// Supplies per-cell tooltips; the as-cast always succeeds because the tooltip arguments
		/// derive from DataGridViewCellEventArgs.
		/// </summary>
		private void GenericOptionsDataGrid_CellToolTipNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e) {
			if (sender != null) {
				if (sender.GetType() == typeof(cDataGridView)) {
					cDataGridCell cell = GetTagCell(sender, e as DataGridViewCellEventArgs);
					if (cell != null) {
						e.ToolTipText = cell.GetCellToolTip();
					}
				}
			}
		}

		/// <summary>
		/// Validates and commits the dialog. The fields are written first. Only when a fixed log
		/// file is used are the name and resulting path checked. After that, the registration
		/// report and then the preamble report each need a Yes, and any failed check or No returns
		/// with the dialog still open.
		/// </summary>
		private void OKBtn_Click(object sender, EventArgs e) {
			// save GUI settings
			m_ask_user_for_save_log = AskCheck.Checked;
			m_log_file_path = PathText.Text;
			// The name is trimmed in the text box as well, so " run 1 " is kept as "run 1".
			NameText.Text = NameText.Text.Trim();
			m_log_file_name = NameText.Text;
			m_use_timestamp = UseTimestampCheck.Checked;
			m_create_subfolder = CreateSubfolderCheck.Checked;
			m_filter_timing_tags = FilterTimingTagsCheck.Checked;

			if (!m_ask_user_for_save_log) {
				//Check path
				if ((m_log_file_name.Contains("\\")) || (m_log_file_name.Contains("/")) || (m_log_file_name.Contains(":")) || (m_log_file_name.Contains("*")) || (m_log_file_name.Contains("?")) || (m_log_file_name.Contains("<")) || (m_log_file_name.Contains(">")) || (m_log_file_name.Contains("|")) || (m_log_file_name.Contains(".")) || (m_log_file_name.Replace(" ", "").Length == 0)) {
					cMessageBox.Show(INVALID_FILENAME, INVALID_FILENAME_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				//Check file
				string file_name = m_log_file_name;
				// When the timestamp option is on, a fixed 20-character prefix is added so the
				// length check includes it.
				if (m_use_timestamp) {
					file_name = "0000-00-00 00-00-00 " + file_name;
				}

				string file_path = m_log_file_path;
				if (m_create_subfolder) {
					file_path = file_path + "\\" + file_name;
				}

				// Example: path C:\logs, name run, with timestamp and subfolder on, gives
				// C:\logs\0000-00-00 00-00-00 run\0000-00-00 00-00-00 run.tmp. A command-line
				// switch turns the length limit off.
				string file = file_path + "\\" + file_name + ".tmp";
				if (file.Length > cGlobalApplication.MAX_LOG_FILE_PATH_AND_NAME_LENGTH && !cCommandLine.m_sequence_disable_check_file_path_name_length) {
					cMessageBox.Show(INVALID_FILENAME_LENGTH, INVALID_FILENAME_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				// Constructing FileInfo throws on a malformed path, which is reported with
				// INVALID_FILENAME_CREATION; the object is discarded, and no file is created.
				try {
					FileInfo fi = new FileInfo(file);
				} catch (Exception) {
					cMessageBox.Show(INVALID_FILENAME_CREATION, INVALID_FILENAME_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

			// The message box label is widened by 1000 only while the change report is on screen
			// and is restored right after. Answering No returns without closing.
			string changed_options = "";
			if (this.HasRegistrationRelevantParametersChanged(ref changed_options)) {
				cMessageBox.LABEL_PREFERRED_WIDTH += 1000;
				bool result = cMessageBox.Show(REGISTRATION_RELEVANT_OPTION_CHANGED_WARNING.Replace("<changed_parts>", changed_options), REGISTRATION_RELEVANT_OPTION_CHANGED_WARNING_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No;
				cMessageBox.LABEL_PREFERRED_WIDTH -= 1000;
				if (result) {
					return;
				}
			}

			// Preamble changes are checked only after any registration changes were accepted; the
			// string is reset so the second report does not repeat the first.
			changed_options = "";
			if (this.HasPreambleRelevantParameterChanged(ref changed_options)) {
				cMessageBox.LABEL_PREFERRED_WIDTH += 1000;
				bool result = cMessageBox.Show(PREAMBLE_RELEVANT_OPTION_CHANGED.Replace("<changed_parts>", changed_options), PREAMBLE_RELEVANT_OPTION_CHANGED_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No;
				cMessageBox.LABEL_PREFERRED_WIDTH -= 1000;
				if (result) {
					return;
				}
			}

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Closes with Cancel without touching the fields; edits made in the option grids are
		/// already in the option objects.
		/// </summary>
		private void CancelBtn_Click(object sender, EventArgs e) {
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// PathText is read-only, so this folder browser is the only way to change the path; a
		/// cancelled browse keeps the old path.
		/// </summary>
		private void SearchBtn_Click(object sender, EventArgs e) {
			FolderBrowseDlg.SelectedPath = PathText.Text;
			if (FolderBrowseDlg.ShowDialog() == DialogResult.OK) {
				PathText.Text = FolderBrowseDlg.SelectedPath;
			}
		}

		private void AskCheck_ValueChanged(object sender, EventArgs e) {
			ProtocolPanel.Enabled = !AskCheck.Checked;
		}

		/// <summary>
		/// Normalises a time text box, with Tag holding the last good value. "default" or empty
		/// text becomes "default". A number is clipped by cNumbers.Clip with the bounds 2147483647
		/// and 0 and written back. Text that does not parse as a double is replaced by the previous
		/// Tag.
		/// </summary>
		private void CheckTimeText(TextBox t) {
			try {
				if (t.Text == "default") {
					t.Tag = "default";
				} else if (t.Text == "") {
					t.Tag = "default";
				} else {
					double value = Convert.ToDouble(t.Text);
					cNumbers.Clip(ref value, 2147483647.0, 0.0, 0);
					t.Tag = value.ToString();
				}
				t.Text = (string)t.Tag;
			} catch (Exception) {
				t.Text = (string)t.Tag;
			}
		}

		/// <summary>
		/// Gives OK the initial focus once the form is first shown.
		/// </summary>
		private void cOptions_Shown(object sender, EventArgs e) {
			this.OKBtn.Focus();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Re-reads the registration-relevant strings and compares them with the Load snapshots
		/// position by position, building a report of "old =&gt; new" lines grouped under each tab
		/// or category title. Lists of different length are compared only over their common length.
		/// </summary>
		public bool HasRegistrationRelevantParametersChanged(ref string changed_options_result) {
			List<string> test_system_options_registration_relevant = m_test_system_options_registration_relevant;
			List<string> ed1_test_options_registration_relevant = m_ed1_test_options_registration_relevant;
			List<string> ed2_test_options_registration_relevant = m_ed2_test_options_registration_relevant;
			List<string> generic_test_options_category_names_registration_relevant = m_generic_test_options_category_names_registration_relevant;
			List<List<string>> generic_test_options_registration_relevant = m_generic_test_options_registration_relevant;

			List<string> test_system_options_registration_relevant_new = m_test_system_options.ToStringList(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.registration_relevant);
			List<string> ed1_test_options_registration_relevant_new = m_ed1_test_options.ToStringList(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.registration_relevant);
			List<string> ed2_test_options_registration_relevant_new = m_ed2_test_options.ToStringList(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.registration_relevant);
			List<string> generic_test_options_category_names_registration_relevant_new = null;
			List<List<string>> generic_test_options_registration_relevant_new = m_generic_test_options.ToStringListAllCategories(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.registration_relevant, ref generic_test_options_category_names_registration_relevant_new);

			bool changed = false;

			string changed_options = "";
			// add_header puts the section title and a colon before the first difference of each
			// section, and a blank line separates sections after the first. One changed
			// test-system entry gives \r\n, the tab title, ":", then \r\n, the old string, " => "
			// and the new string.
			bool add_header = true;

			for (int i = 0; i < test_system_options_registration_relevant_new.Count && i < test_system_options_registration_relevant.Count; i++) {
				if (test_system_options_registration_relevant_new[i] != test_system_options_registration_relevant[i]) {
					if (add_header) {
						if (changed) {
							changed_options += "\r\n";
						}
						changed_options += "\r\n" + TestSystemParametersPage.Text + ":";
						add_header = false;
					}
					changed_options += "\r\n" + test_system_options_registration_relevant[i] + " => " + test_system_options_registration_relevant_new[i];
					changed = true;
				}
			}

			add_header = true;
			for (int i = 0; i < ed1_test_options_registration_relevant_new.Count && i < ed1_test_options_registration_relevant.Count; i++) {
				if (ed1_test_options_registration_relevant_new[i] != ed1_test_options_registration_relevant[i]) {
					if (add_header) {
						if (changed) {
							changed_options += "\r\n";
						}
						changed_options += "\r\n" + Ed1ParametersPage.Text + ":";
						add_header = false;
					}
					changed_options += "\r\n" + ed1_test_options_registration_relevant[i] + " => " + ed1_test_options_registration_relevant_new[i];
					changed = true;
				}
			}

			add_header = true;
			for (int i = 0; i < ed2_test_options_registration_relevant_new.Count && i < ed2_test_options_registration_relevant.Count; i++) {
				if (ed2_test_options_registration_relevant_new[i] != ed2_test_options_registration_relevant[i]) {
					if (add_header) {
						if (changed) {
							changed_options += "\r\n";
						}
						changed_options += "\r\n" + Ed2ParametersPage.Text + ":";
						add_header = false;
					}
					changed_options += "\r\n" + ed2_test_options_registration_relevant[i] + " => " + ed2_test_options_registration_relevant_new[i];
					changed = true;
				}
			}

			// The loop stops at the shortest of the four lists, so categories present in only one
			// snapshot beyond that length are not compared.
			for (int j = 0; j < generic_test_options_registration_relevant_new.Count && j < generic_test_options_category_names_registration_relevant_new.Count && j < generic_test_options_registration_relevant.Count && j < generic_test_options_category_names_registration_relevant.Count; j++) {

				string generic_test_category_name = generic_test_options_category_names_registration_relevant[j];
				List<string> generic_test_options = generic_test_options_registration_relevant[j];

				string generic_test_category_name_new = generic_test_options_category_names_registration_relevant_new[j];
				List<string> generic_test_options_new = generic_test_options_registration_relevant_new[j];

				// Category names are matched by index, not looked up, so a category whose name
				// differs at index j is skipped.
				if (generic_test_category_name_new == generic_test_category_name) {
					add_header = true;
					for (int k = 0; k < generic_test_options_new.Count && k < generic_test_options.Count; k++) {
						if (generic_test_options_new[k] != generic_test_options[k]) {
							if (add_header) {
								if (changed) {
									changed_options += "\r\n";
								}
								changed_options += "\r\n" + generic_test_category_name_new + ":";
								add_header = false;
							}
							changed_options += "\r\n" + generic_test_options[k] + " => " + generic_test_options_new[k];
							changed = true;
						}
					}
				}
			}

			// changed_options_result receives the report only if it is non-null on entry;
			// OKBtn_Click passes an empty string.
			if (changed_options_result != null) {
				changed_options_result = changed_options;
			}
			return changed;
		}

		/// <summary>
		/// Same comparison as HasRegistrationRelevantParametersChanged, applied to the
		/// preamble-relevant snapshots; its report feeds the preamble information prompt in
		/// OKBtn_Click.
		/// </summary>
		public bool HasPreambleRelevantParameterChanged(ref string changed_options_result) {
			List<string> test_system_options_preamble_relevant = m_test_system_options_preamble_relevant;
			List<string> ed1_test_options_preamble_relevant = m_ed1_test_options_preamble_relevant;
			List<string> ed2_test_options_preamble_relevant = m_ed2_test_options_preamble_relevant;
			List<string> generic_test_options_category_names_preamble_relevant = m_generic_test_options_category_names_preamble_relevant;
			List<List<string>> generic_test_options_preamble_relevant = m_generic_test_options_preamble_relevant;

			List<string> test_system_options_preamble_relevant_new = m_test_system_options.ToStringList(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.preamble_relevant);
			List<string> ed1_test_options_preamble_relevant_new = m_ed1_test_options.ToStringList(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.preamble_relevant);
			List<string> ed2_test_options_preamble_relevant_new = m_ed2_test_options.ToStringList(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.preamble_relevant);
			List<string> generic_test_options_category_names_preamble_relevant_new = null;
			List<List<string>> generic_test_options_preamble_relevant_new = m_generic_test_options.ToStringListAllCategories(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.preamble_relevant, ref generic_test_options_category_names_preamble_relevant_new);

			bool changed = false;

			string changed_options = "";
			bool add_header = true;

			for (int i = 0; i < test_system_options_preamble_relevant_new.Count && i < test_system_options_preamble_relevant.Count; i++) {
				if (test_system_options_preamble_relevant_new[i] != test_system_options_preamble_relevant[i]) {
					if (add_header) {
						if (changed) {
							changed_options += "\r\n";
						}
						changed_options += "\r\n" + TestSystemParametersPage.Text + ":";
						add_header = false;
					}
					changed_options += "\r\n" + test_system_options_preamble_relevant[i] + " => " + test_system_options_preamble_relevant_new[i];
					changed = true;
				}
			}

			add_header = true;
			for (int i = 0; i < ed1_test_options_preamble_relevant_new.Count && i < ed1_test_options_preamble_relevant.Count; i++) {
				if (ed1_test_options_preamble_relevant_new[i] != ed1_test_options_preamble_relevant[i]) {
					if (add_header) {
						if (changed) {
							changed_options += "\r\n";
						}
						changed_options += "\r\n" + Ed1ParametersPage.Text + ":";
						add_header = false;
					}
					changed_options += "\r\n" + ed1_test_options_preamble_relevant[i] + " => " + ed1_test_options_preamble_relevant_new[i];
					changed = true;
				}
			}

			add_header = true;
			for (int i = 0; i < ed2_test_options_preamble_relevant_new.Count && i < ed2_test_options_preamble_relevant.Count; i++) {
				if (ed2_test_options_preamble_relevant_new[i] != ed2_test_options_preamble_relevant[i]) {
					if (add_header) {
						if (changed) {
							changed_options += "\r\n";
						}
						changed_options += "\r\n" + Ed2ParametersPage.Text + ":";
						add_header = false;
					}
					changed_options += "\r\n" + ed2_test_options_preamble_relevant[i] + " => " + ed2_test_options_preamble_relevant_new[i];
					changed = true;
				}
			}

			// Same index-aligned category matching as in the registration check.
			for (int j = 0; j < generic_test_options_preamble_relevant_new.Count && j < generic_test_options_category_names_preamble_relevant_new.Count && j < generic_test_options_preamble_relevant.Count && j < generic_test_options_category_names_preamble_relevant.Count; j++) {

				string generic_test_category_name = generic_test_options_category_names_preamble_relevant[j];
				List<string> generic_test_options = generic_test_options_preamble_relevant[j];

				string generic_test_category_name_new = generic_test_options_category_names_preamble_relevant_new[j];
				List<string> generic_test_options_new = generic_test_options_preamble_relevant_new[j];

				if (generic_test_category_name_new == generic_test_category_name) {
					add_header = true;
					for (int k = 0; k < generic_test_options_new.Count && k < generic_test_options.Count; k++) {
						if (generic_test_options_new[k] != generic_test_options[k]) {
							if (add_header) {
								if (changed) {
									changed_options += "\r\n";
								}
								changed_options += "\r\n" + generic_test_category_name_new + ":";
								add_header = false;
							}
							changed_options += "\r\n" + generic_test_options[k] + " => " + generic_test_options_new[k];
							changed = true;
						}
					}
				}
			}

			if (changed_options_result != null) {
				changed_options_result = changed_options;
			}
			return changed;
		}

		#endregion

		#region Miscellaneous

		/// <summary>
		/// Scales the skin's normal text font by the command-line scaling factor, or by 1.0 when
		/// none is given, and applies it to the three property grids and to the generic grids
		/// listed in m_data_grids.
		/// </summary>
		protected override void InitDrawing() {
			base.InitDrawing();

			// font scaling
			float FONT_SCALING = 1.0F;
			if (cCommandLine.m_sequence_scaling != null) {
				FONT_SCALING = (float)cCommandLine.m_sequence_scaling;
			}
			if (this.TestSystemParametersPropertyGrid != null) {
				this.TestSystemParametersPropertyGrid.Font = cSkinDesign.GetFontWithScaleSize(cSkinDesign.CurrentSkin.OtherDesignNormal.TextFont, FONT_SCALING);
			}
			if (this.Ed1ParametersPropertyGrid != null) {
				this.Ed1ParametersPropertyGrid.Font = cSkinDesign.GetFontWithScaleSize(cSkinDesign.CurrentSkin.OtherDesignNormal.TextFont, FONT_SCALING);
			}
			if (this.Ed2ParametersPropertyGrid != null) {
				this.Ed2ParametersPropertyGrid.Font = cSkinDesign.GetFontWithScaleSize(cSkinDesign.CurrentSkin.OtherDesignNormal.TextFont, FONT_SCALING);
			}

			foreach (cDataGridView grid in this.m_data_grids) {
				if (grid != null) {
					grid.Font = cSkinDesign.GetFontWithScaleSize(cSkinDesign.CurrentSkin.OtherDesignNormal.TextFont, FONT_SCALING);
				}
			}
		}

		/// <summary>
		/// Disposes the designer components container when disposing, then hands over to cForm.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer layout: the protocol group box at the top, the tab control with the three fixed
		/// pages below it, and OK and Cancel at the bottom. It wires Load, Shown, OK, Cancel, the
		/// folder search button and AskCheck's ValueChanged to the handlers above; BuildDataGrid,
		/// not this method, creates the generic grids.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cOptions));
			this.OKBtn = new SkinDesign.PelvoLia.Button.cButton();
			this.AskCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
			this.PathText = new System.Windows.Forms.TextBox();
			this.NameText = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SearchBtn = new SkinDesign.PelvoLia.Button.cButton();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.ProtocolOptionBox = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
			this.ProtocolPanel = new System.Windows.Forms.Panel();
			this.label21 = new System.Windows.Forms.Label();
			this.UseTimestampCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
			this.FilterTimingTagsCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
			this.CreateSubfolderCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
			this.label23 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.CancelBtn = new SkinDesign.PelvoLia.Button.cButton();
			this.FolderBrowseDlg = new System.Windows.Forms.FolderBrowserDialog();
			this.TestSystemParametersPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.tabControl1 = new PelvoLia.TabControl.cTabControl();
			this.TestSystemParametersPage = new System.Windows.Forms.TabPage();
			this.Ed1ParametersPage = new System.Windows.Forms.TabPage();
			this.Ed1ParametersPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.Ed2ParametersPage = new System.Windows.Forms.TabPage();
			this.Ed2ParametersPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.cPanel1 = new SkinDesign.PelvoLia.Panel.cPanel();
			this.cPanel2 = new SkinDesign.PelvoLia.Panel.cPanel();
			this.ProtocolOptionBox.SuspendLayout();
			this.ProtocolPanel.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.TestSystemParametersPage.SuspendLayout();
			this.Ed1ParametersPage.SuspendLayout();
			this.Ed2ParametersPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// OKBtn
			// 
			this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.OKBtn.BackColor = System.Drawing.Color.Transparent;
			this.OKBtn.ButtonText = "OK";
			this.OKBtn.Clickable = true;
			this.OKBtn.EnableHoverAnimation = false;
			this.OKBtn.EnableMouseButtonActionByKey = true;
			this.OKBtn.FontSizeScale = 1F;
			this.OKBtn.HoverAnimationRate = 30;
			this.OKBtn.IsVirtualDisabled = false;
			this.OKBtn.Location = new System.Drawing.Point(12, 705);
			this.OKBtn.Margin = new System.Windows.Forms.Padding(2);
			this.OKBtn.MinimumSize = new System.Drawing.Size(0, 24);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.ProgressAnimationRate = 4;
			this.OKBtn.ShowFocus = true;
			this.OKBtn.ShowProgressAnimation = false;
			this.OKBtn.ShowProgressAnimationVertical = false;
			this.OKBtn.Size = new System.Drawing.Size(156, 24);
			this.OKBtn.TabIndex = 2;
			this.OKBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.OKBtn.TextMargin = 4;
			this.OKBtn.TextXOffset = 0;
			this.OKBtn.TextYOffset = 0;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// AskCheck
			// 
			this.AskCheck.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
			this.AskCheck.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
			this.AskCheck.BackColor = System.Drawing.Color.Transparent;
			this.AskCheck.ButtonText = "";
			this.AskCheck.ChangeCheckStateOnClick = true;
			this.AskCheck.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.activity_homogeneous;
			this.AskCheck.Checked = false;
			this.AskCheck.CheckSizeOffset = 3;
			this.AskCheck.Clickable = true;
			this.AskCheck.EnableCheckability = true;
			this.AskCheck.EnableHoverAnimation = false;
			this.AskCheck.EnableMouseButtonActionByKey = true;
			this.AskCheck.FontSizeScale = 1F;
			this.AskCheck.HoverAnimationRate = 30;
			this.AskCheck.IsVirtualDisabled = false;
			this.AskCheck.Location = new System.Drawing.Point(14, 18);
			this.AskCheck.Margin = new System.Windows.Forms.Padding(2);
			this.AskCheck.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.normal_state;
			this.AskCheck.MediaSymbolYOffset = 0;
			this.AskCheck.MinimumSize = new System.Drawing.Size(16, 16);
			this.AskCheck.Name = "AskCheck";
			this.AskCheck.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
			this.AskCheck.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
			this.AskCheck.NotOKCheckedColorStart = System.Drawing.Color.Red;
			this.AskCheck.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
			this.AskCheck.OKCheckedColorStart = System.Drawing.Color.Green;
			this.AskCheck.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
			this.AskCheck.ProgressAnimationRate = 4;
			this.AskCheck.ShowFocus = true;
			this.AskCheck.ShowProgressAnimation = false;
			this.AskCheck.ShowProgressAnimationVertical = false;
			this.AskCheck.Size = new System.Drawing.Size(16, 16);
			this.AskCheck.TabIndex = 0;
			this.AskCheck.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.AskCheck.TextMargin = 2;
			this.AskCheck.TextXOffset = 0;
			this.AskCheck.TextYOffset = 0;
			this.AskCheck.ValueChanged += new System.EventHandler(this.AskCheck_ValueChanged);
			// 
			// PathText
			// 
			this.PathText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.PathText.Location = new System.Drawing.Point(69, 6);
			this.PathText.Name = "PathText";
			this.PathText.ReadOnly = true;
			this.PathText.Size = new System.Drawing.Size(738, 20);
			this.PathText.TabIndex = 1;
			this.PathText.TabStop = false;
			// 
			// NameText
			// 
			this.NameText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.NameText.Location = new System.Drawing.Point(69, 32);
			this.NameText.Name = "NameText";
			this.NameText.Size = new System.Drawing.Size(769, 20);
			this.NameText.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(38, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(97, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Ask for protocol file";
			// 
			// SearchBtn
			// 
			this.SearchBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.SearchBtn.BackColor = System.Drawing.Color.Transparent;
			this.SearchBtn.ButtonText = "...";
			this.SearchBtn.Clickable = true;
			this.SearchBtn.EnableHoverAnimation = false;
			this.SearchBtn.EnableMouseButtonActionByKey = true;
			this.SearchBtn.FontSizeScale = 1F;
			this.SearchBtn.HoverAnimationRate = 30;
			this.SearchBtn.IsVirtualDisabled = false;
			this.SearchBtn.Location = new System.Drawing.Point(812, 4);
			this.SearchBtn.Margin = new System.Windows.Forms.Padding(2);
			this.SearchBtn.MinimumSize = new System.Drawing.Size(0, 24);
			this.SearchBtn.Name = "SearchBtn";
			this.SearchBtn.ProgressAnimationRate = 4;
			this.SearchBtn.ShowFocus = true;
			this.SearchBtn.ShowProgressAnimation = false;
			this.SearchBtn.ShowProgressAnimationVertical = false;
			this.SearchBtn.Size = new System.Drawing.Size(26, 24);
			this.SearchBtn.TabIndex = 2;
			this.SearchBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.SearchBtn.TextMargin = 4;
			this.SearchBtn.TextXOffset = 0;
			this.SearchBtn.TextYOffset = 0;
			this.SearchBtn.Click += new System.EventHandler(this.SearchBtn_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(5, 35);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "File name";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(5, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(47, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "File path";
			// 
			// ProtocolOptionBox
			// 
			this.ProtocolOptionBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ProtocolOptionBox.ClipBoxLength = 7;
			this.ProtocolOptionBox.Controls.Add(this.AskCheck);
			this.ProtocolOptionBox.Controls.Add(this.label1);
			this.ProtocolOptionBox.Controls.Add(this.ProtocolPanel);
			this.ProtocolOptionBox.Controls.Add(this.label21);
			this.ProtocolOptionBox.Controls.Add(this.UseTimestampCheck);
			this.ProtocolOptionBox.Controls.Add(this.FilterTimingTagsCheck);
			this.ProtocolOptionBox.Controls.Add(this.CreateSubfolderCheck);
			this.ProtocolOptionBox.Controls.Add(this.label23);
			this.ProtocolOptionBox.Controls.Add(this.label22);
			this.ProtocolOptionBox.FullBoxDrawing = true;
			this.ProtocolOptionBox.Location = new System.Drawing.Point(12, 12);
			this.ProtocolOptionBox.MinimumSize = new System.Drawing.Size(16, 8);
			this.ProtocolOptionBox.Name = "ProtocolOptionBox";
			this.ProtocolOptionBox.Size = new System.Drawing.Size(860, 123);
			this.ProtocolOptionBox.TabIndex = 0;
			this.ProtocolOptionBox.TabStop = false;
			this.ProtocolOptionBox.Text = "Protocol file";
			this.ProtocolOptionBox.TitleMiddlePosition = false;
			this.ProtocolOptionBox.TitleVerticalOffset = 0;
			// 
			// ProtocolPanel
			// 
			this.ProtocolPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ProtocolPanel.Controls.Add(this.SearchBtn);
			this.ProtocolPanel.Controls.Add(this.PathText);
			this.ProtocolPanel.Controls.Add(this.NameText);
			this.ProtocolPanel.Controls.Add(this.label2);
			this.ProtocolPanel.Controls.Add(this.label3);
			this.ProtocolPanel.Location = new System.Drawing.Point(6, 39);
			this.ProtocolPanel.Name = "ProtocolPanel";
			this.ProtocolPanel.Size = new System.Drawing.Size(846, 60);
			this.ProtocolPanel.TabIndex = 2;
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(38, 102);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(94, 13);
			this.label21.TabIndex = 4;
			this.label21.Text = "Append timestamp";
			// 
			// UseTimestampCheck
			// 
			this.UseTimestampCheck.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
			this.UseTimestampCheck.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
			this.UseTimestampCheck.BackColor = System.Drawing.Color.Transparent;
			this.UseTimestampCheck.ButtonText = "";
			this.UseTimestampCheck.ChangeCheckStateOnClick = true;
			this.UseTimestampCheck.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.activity_homogeneous;
			this.UseTimestampCheck.Checked = false;
			this.UseTimestampCheck.CheckSizeOffset = 3;
			this.UseTimestampCheck.Clickable = true;
			this.UseTimestampCheck.EnableCheckability = true;
			this.UseTimestampCheck.EnableHoverAnimation = false;
			this.UseTimestampCheck.EnableMouseButtonActionByKey = true;
			this.UseTimestampCheck.FontSizeScale = 1F;
			this.UseTimestampCheck.HoverAnimationRate = 30;
			this.UseTimestampCheck.IsVirtualDisabled = false;
			this.UseTimestampCheck.Location = new System.Drawing.Point(14, 100);
			this.UseTimestampCheck.Margin = new System.Windows.Forms.Padding(2);
			this.UseTimestampCheck.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.normal_state;
			this.UseTimestampCheck.MediaSymbolYOffset = 0;
			this.UseTimestampCheck.MinimumSize = new System.Drawing.Size(16, 16);
			this.UseTimestampCheck.Name = "UseTimestampCheck";
			this.UseTimestampCheck.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
			this.UseTimestampCheck.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
			this.UseTimestampCheck.NotOKCheckedColorStart = System.Drawing.Color.Red;
			this.UseTimestampCheck.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
			this.UseTimestampCheck.OKCheckedColorStart = System.Drawing.Color.Green;
			this.UseTimestampCheck.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
			this.UseTimestampCheck.ProgressAnimationRate = 4;
			this.UseTimestampCheck.ShowFocus = true;
			this.UseTimestampCheck.ShowProgressAnimation = false;
			this.UseTimestampCheck.ShowProgressAnimationVertical = false;
			this.UseTimestampCheck.Size = new System.Drawing.Size(16, 16);
			this.UseTimestampCheck.TabIndex = 3;
			this.UseTimestampCheck.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.UseTimestampCheck.TextMargin = 2;
			this.UseTimestampCheck.TextXOffset = 0;
			this.UseTimestampCheck.TextYOffset = 0;
			// 
			// FilterTimingTagsCheck
			// 
			this.FilterTimingTagsCheck.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
			this.FilterTimingTagsCheck.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
			this.FilterTimingTagsCheck.BackColor = System.Drawing.Color.Transparent;
			this.FilterTimingTagsCheck.ButtonText = "";
			this.FilterTimingTagsCheck.ChangeCheckStateOnClick = true;
			this.FilterTimingTagsCheck.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.activity_homogeneous;
			this.FilterTimingTagsCheck.Checked = false;
			this.FilterTimingTagsCheck.CheckSizeOffset = 3;
			this.FilterTimingTagsCheck.Clickable = true;
			this.FilterTimingTagsCheck.EnableCheckability = true;
			this.FilterTimingTagsCheck.EnableHoverAnimation = false;
			this.FilterTimingTagsCheck.EnableMouseButtonActionByKey = true;
			this.FilterTimingTagsCheck.FontSizeScale = 1F;
			this.FilterTimingTagsCheck.HoverAnimationRate = 30;
			this.FilterTimingTagsCheck.IsVirtualDisabled = false;
			this.FilterTimingTagsCheck.Location = new System.Drawing.Point(313, 100);
			this.FilterTimingTagsCheck.Margin = new System.Windows.Forms.Padding(2);
			this.FilterTimingTagsCheck.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.normal_state;
			this.FilterTimingTagsCheck.MediaSymbolYOffset = 0;
			this.FilterTimingTagsCheck.MinimumSize = new System.Drawing.Size(16, 16);
			this.FilterTimingTagsCheck.Name = "FilterTimingTagsCheck";
			this.FilterTimingTagsCheck.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
			this.FilterTimingTagsCheck.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
			this.FilterTimingTagsCheck.NotOKCheckedColorStart = System.Drawing.Color.Red;
			this.FilterTimingTagsCheck.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
			this.FilterTimingTagsCheck.OKCheckedColorStart = System.Drawing.Color.Green;
			this.FilterTimingTagsCheck.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
			this.FilterTimingTagsCheck.ProgressAnimationRate = 4;
			this.FilterTimingTagsCheck.ShowFocus = true;
			this.FilterTimingTagsCheck.ShowProgressAnimation = false;
			this.FilterTimingTagsCheck.ShowProgressAnimationVertical = false;
			this.FilterTimingTagsCheck.Size = new System.Drawing.Size(16, 16);
			this.FilterTimingTagsCheck.TabIndex = 7;
			this.FilterTimingTagsCheck.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.FilterTimingTagsCheck.TextMargin = 2;
			this.FilterTimingTagsCheck.TextXOffset = 0;
			this.FilterTimingTagsCheck.TextYOffset = 0;
			// 
			// CreateSubfolderCheck
			// 
			this.CreateSubfolderCheck.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
			this.CreateSubfolderCheck.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
			this.CreateSubfolderCheck.BackColor = System.Drawing.Color.Transparent;
			this.CreateSubfolderCheck.ButtonText = "";
			this.CreateSubfolderCheck.ChangeCheckStateOnClick = true;
			this.CreateSubfolderCheck.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.activity_homogeneous;
			this.CreateSubfolderCheck.Checked = false;
			this.CreateSubfolderCheck.CheckSizeOffset = 3;
			this.CreateSubfolderCheck.Clickable = true;
			this.CreateSubfolderCheck.EnableCheckability = true;
			this.CreateSubfolderCheck.EnableHoverAnimation = false;
			this.CreateSubfolderCheck.EnableMouseButtonActionByKey = true;
			this.CreateSubfolderCheck.FontSizeScale = 1F;
			this.CreateSubfolderCheck.HoverAnimationRate = 30;
			this.CreateSubfolderCheck.IsVirtualDisabled = false;
			this.CreateSubfolderCheck.Location = new System.Drawing.Point(166, 100);
			this.CreateSubfolderCheck.Margin = new System.Windows.Forms.Padding(2);
			this.CreateSubfolderCheck.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.normal_state;
			this.CreateSubfolderCheck.MediaSymbolYOffset = 0;
			this.CreateSubfolderCheck.MinimumSize = new System.Drawing.Size(16, 16);
			this.CreateSubfolderCheck.Name = "CreateSubfolderCheck";
			this.CreateSubfolderCheck.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
			this.CreateSubfolderCheck.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
			this.CreateSubfolderCheck.NotOKCheckedColorStart = System.Drawing.Color.Red;
			this.CreateSubfolderCheck.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
			this.CreateSubfolderCheck.OKCheckedColorStart = System.Drawing.Color.Green;
			this.CreateSubfolderCheck.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
			this.CreateSubfolderCheck.ProgressAnimationRate = 4;
			this.CreateSubfolderCheck.ShowFocus = true;
			this.CreateSubfolderCheck.ShowProgressAnimation = false;
			this.CreateSubfolderCheck.ShowProgressAnimationVertical = false;
			this.CreateSubfolderCheck.Size = new System.Drawing.Size(16, 16);
			this.CreateSubfolderCheck.TabIndex = 5;
			this.CreateSubfolderCheck.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.CreateSubfolderCheck.TextMargin = 2;
			this.CreateSubfolderCheck.TextXOffset = 0;
			this.CreateSubfolderCheck.TextYOffset = 0;
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(337, 102);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(257, 13);
			this.label23.TabIndex = 8;
			this.label23.Text = "Do not save low level information (not recommended)";
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(190, 102);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(84, 13);
			this.label22.TabIndex = 6;
			this.label22.Text = "Create subfolder";
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelBtn.BackColor = System.Drawing.Color.Transparent;
			this.CancelBtn.ButtonText = "Cancel";
			this.CancelBtn.Clickable = true;
			this.CancelBtn.EnableHoverAnimation = false;
			this.CancelBtn.EnableMouseButtonActionByKey = true;
			this.CancelBtn.FontSizeScale = 1F;
			this.CancelBtn.HoverAnimationRate = 30;
			this.CancelBtn.IsVirtualDisabled = false;
			this.CancelBtn.Location = new System.Drawing.Point(716, 706);
			this.CancelBtn.Margin = new System.Windows.Forms.Padding(2);
			this.CancelBtn.MinimumSize = new System.Drawing.Size(0, 24);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.ProgressAnimationRate = 4;
			this.CancelBtn.ShowFocus = true;
			this.CancelBtn.ShowProgressAnimation = false;
			this.CancelBtn.ShowProgressAnimationVertical = false;
			this.CancelBtn.Size = new System.Drawing.Size(156, 24);
			this.CancelBtn.TabIndex = 3;
			this.CancelBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.CancelBtn.TextMargin = 4;
			this.CancelBtn.TextXOffset = 0;
			this.CancelBtn.TextYOffset = 0;
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			// 
			// TestSystemParametersPropertyGrid
			// 
			this.TestSystemParametersPropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.TestSystemParametersPropertyGrid.HelpVisible = false;
			this.TestSystemParametersPropertyGrid.Location = new System.Drawing.Point(6, 6);
			this.TestSystemParametersPropertyGrid.Name = "TestSystemParametersPropertyGrid";
			this.TestSystemParametersPropertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.TestSystemParametersPropertyGrid.Size = new System.Drawing.Size(838, 522);
			this.TestSystemParametersPropertyGrid.TabIndex = 1;
			this.TestSystemParametersPropertyGrid.ToolbarVisible = false;
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.TestSystemParametersPage);
			this.tabControl1.Controls.Add(this.Ed1ParametersPage);
			this.tabControl1.Controls.Add(this.Ed2ParametersPage);
			this.tabControl1.Location = new System.Drawing.Point(12, 141);
			this.tabControl1.Multiline = true;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(860, 560);
			this.tabControl1.TabIndex = 5;
			// 
			// TestSystemParametersPage
			// 
			this.TestSystemParametersPage.BackColor = System.Drawing.Color.White;
			this.TestSystemParametersPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.TestSystemParametersPage.Controls.Add(this.TestSystemParametersPropertyGrid);
			this.TestSystemParametersPage.ForeColor = System.Drawing.Color.Black;
			this.TestSystemParametersPage.Location = new System.Drawing.Point(4, 22);
			this.TestSystemParametersPage.Name = "TestSystemParametersPage";
			this.TestSystemParametersPage.Padding = new System.Windows.Forms.Padding(3);
			this.TestSystemParametersPage.Size = new System.Drawing.Size(852, 534);
			this.TestSystemParametersPage.TabIndex = 0;
			this.TestSystemParametersPage.Text = "DUT / test setup";
			// 
			// Ed1ParametersPage
			// 
			this.Ed1ParametersPage.BackColor = System.Drawing.Color.White;
			this.Ed1ParametersPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Ed1ParametersPage.Controls.Add(this.Ed1ParametersPropertyGrid);
			this.Ed1ParametersPage.ForeColor = System.Drawing.Color.Black;
			this.Ed1ParametersPage.Location = new System.Drawing.Point(4, 22);
			this.Ed1ParametersPage.Name = "Ed1ParametersPage";
			this.Ed1ParametersPage.Padding = new System.Windows.Forms.Padding(3);
			this.Ed1ParametersPage.Size = new System.Drawing.Size(852, 534);
			this.Ed1ParametersPage.TabIndex = 2;
			this.Ed1ParametersPage.Text = "Ed1 (outdated)";
			// 
			// Ed1ParametersPropertyGrid
			// 
			this.Ed1ParametersPropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.Ed1ParametersPropertyGrid.HelpVisible = false;
			this.Ed1ParametersPropertyGrid.Location = new System.Drawing.Point(6, 6);
			this.Ed1ParametersPropertyGrid.Name = "Ed1ParametersPropertyGrid";
			this.Ed1ParametersPropertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.Ed1ParametersPropertyGrid.Size = new System.Drawing.Size(838, 522);
			this.Ed1ParametersPropertyGrid.TabIndex = 1;
			this.Ed1ParametersPropertyGrid.ToolbarVisible = false;
			// 
			// Ed2ParametersPage
			// 
			this.Ed2ParametersPage.BackColor = System.Drawing.Color.White;
			this.Ed2ParametersPage.Controls.Add(this.Ed2ParametersPropertyGrid);
			this.Ed2ParametersPage.Location = new System.Drawing.Point(4, 22);
			this.Ed2ParametersPage.Name = "Ed2ParametersPage";
			this.Ed2ParametersPage.Size = new System.Drawing.Size(852, 534);
			this.Ed2ParametersPage.TabIndex = 1;
			this.Ed2ParametersPage.Text = "Ed2 101 / 102 / 103";
			// 
			// Ed2ParametersPropertyGrid
			// 
			this.Ed2ParametersPropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.Ed2ParametersPropertyGrid.HelpVisible = false;
			this.Ed2ParametersPropertyGrid.Location = new System.Drawing.Point(6, 6);
			this.Ed2ParametersPropertyGrid.Name = "Ed2ParametersPropertyGrid";
			this.Ed2ParametersPropertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.Ed2ParametersPropertyGrid.Size = new System.Drawing.Size(838, 522);
			this.Ed2ParametersPropertyGrid.TabIndex = 2;
			this.Ed2ParametersPropertyGrid.ToolbarVisible = false;
			// 
			// cPanel1
			// 
			this.cPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.cPanel1.BackColor = System.Drawing.Color.Transparent;
			this.cPanel1.Location = new System.Drawing.Point(11, 700);
			this.cPanel1.Name = "cPanel1";
			this.cPanel1.Size = new System.Drawing.Size(862, 10);
			this.cPanel1.TabIndex = 6;
			// 
			// cPanel2
			// 
			this.cPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.cPanel2.BackColor = System.Drawing.Color.Transparent;
			this.cPanel2.Location = new System.Drawing.Point(870, 141);
			this.cPanel2.Name = "cPanel2";
			this.cPanel2.Size = new System.Drawing.Size(10, 560);
			this.cPanel2.TabIndex = 7;
			// 
			// cOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(884, 740);
			this.ControlBox = false;
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.cPanel2);
			this.Controls.Add(this.cPanel1);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.ProtocolOptionBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(0, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "cOptions";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Sequences options";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.Options_Load);
			this.Shown += new System.EventHandler(this.cOptions_Shown);
			this.ProtocolOptionBox.ResumeLayout(false);
			this.ProtocolOptionBox.PerformLayout();
			this.ProtocolPanel.ResumeLayout(false);
			this.ProtocolPanel.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.TestSystemParametersPage.ResumeLayout(false);
			this.Ed1ParametersPage.ResumeLayout(false);
			this.Ed2ParametersPage.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Designer-created controls; BuildDataGrid reads the bounds of
		/// TestSystemParametersPropertyGrid and re-adds the three fixed tab pages.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private SkinDesign.PelvoLia.Button.cButton OKBtn;
		private SkinDesign.PelvoLia.CheckBox.cCheckBox AskCheck;
		private System.Windows.Forms.TextBox PathText;
		private System.Windows.Forms.TextBox NameText;
		private System.Windows.Forms.Label label1;
		private SkinDesign.PelvoLia.Button.cButton SearchBtn;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private SkinDesign.PelvoLia.GroupBox.cGroupBox ProtocolOptionBox;
		private SkinDesign.PelvoLia.Button.cButton CancelBtn;
		private System.Windows.Forms.FolderBrowserDialog FolderBrowseDlg;
		private System.Windows.Forms.Panel ProtocolPanel;
		private System.Windows.Forms.Label label21;
		private SkinDesign.PelvoLia.CheckBox.cCheckBox UseTimestampCheck;
		private SkinDesign.PelvoLia.CheckBox.cCheckBox CreateSubfolderCheck;
		private System.Windows.Forms.Label label22;
		private SkinDesign.PelvoLia.CheckBox.cCheckBox FilterTimingTagsCheck;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.PropertyGrid TestSystemParametersPropertyGrid;
		private PelvoLia.TabControl.cTabControl tabControl1;
		private System.Windows.Forms.TabPage TestSystemParametersPage;
		private SkinDesign.PelvoLia.Panel.cPanel cPanel1;
		private SkinDesign.PelvoLia.Panel.cPanel cPanel2;
		private System.Windows.Forms.TabPage Ed2ParametersPage;
		private System.Windows.Forms.PropertyGrid Ed2ParametersPropertyGrid;
		private System.Windows.Forms.TabPage Ed1ParametersPage;
		private System.Windows.Forms.PropertyGrid Ed1ParametersPropertyGrid;

		#endregion

		#endregion

	}

}
