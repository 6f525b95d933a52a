	/*
	 * Base for a test that runs its own body, a list of subtests, or a fixed outcome chosen by
	 * queued modifiers, and reports through a shared message control. A caller first calls Select,
	 * which clears earlier modifiers, then may add skip, replace, insufficient-specification or
	 * incompatible-hardware modifiers, and finally calls StartTest. StartTest sends start
	 * notifications, opens the cTestState, takes exactly one path and closes the state to return
	 * pass or fail. CreateTest records the identity fields used in messages and release notes and
	 * hangs the test under a parent node in a cObjectTree. Abort can come from another thread and
	 * passes down into the subtest that is running.
	 */
	using System;
	using System.Collections.Generic;
	using System.Threading;

	namespace GeneralInterfaces
	{
		public abstract class aTestsequence
		{
			//ENUMS
			public enum eStartTestReason
			{
				START_OF_TEST,
				START_OF_TEST_RUN,
			}
			public enum eEndTestReason
			{
				ABORT,
				END_OF_TEST,
				END_OF_TEST_RUN,
			}
			/// <summary>
			/// One queued outcome override; each Set method fills exactly one of the four nullable
			/// flags and leaves the others null, plus the comment and the pass result to report.
			/// </summary>
			private class cTestModifier
			{
				public Nullable<bool> m_skip;
				public Nullable<bool> m_replace;
				public Nullable<bool> m_insufficient_specified;
				public Nullable<bool> m_incompatible_hardware;
				public String m_modify_comment;
				public bool m_test_passed;
				//
				public cTestModifier(Nullable<bool> skip, Nullable<bool> replace, Nullable<bool> insufficient_specified, Nullable<bool> incompatible_hardware, String modify_comment, bool test_passed)
				{
					m_skip = skip;
					m_replace = replace;
					m_insufficient_specified = insufficient_specified;
					m_incompatible_hardware = incompatible_hardware;
					m_modify_comment = modify_comment;
					m_test_passed = test_passed;
				}
			}
			/// <summary>
			/// Names the document edition a test is based on and the kinds of change made to it;
			/// GetTestReleaseNotes renders these.
			/// </summary>
			public class cTestReleaseNotes
			{
				public enum eDocumentBase
				{
					NO_BASE,
					EDITION_V1,
					EDITION_V2,
					EDITION_V2_1,
					EDITION_V1_202MOD,
					EDITION_V1_205MOD,
					EDITION_V1_206MOD,
					EDITION_V1_207MOD,
					EDITION_V1_208MOD,
					EDITION_V1_209MOD,
				}
				public enum eChangeTypes
				{
					EDITORIAL,
					TEST_PARAMETERS,
					TEST_TOLERANCES,
					TEST_FLOW,
					TEST_NEW,
					TEST_REMOVED,
					EDITORIAL_WORKAROUND,
					TEST_WORKAROUND,
					PLATFORM_WORKAROUND,
					DIIA_MODIFICATION
				}
				//
				public eDocumentBase m_document_base;
				public List<eChangeTypes> m_changes = new List<eChangeTypes>();
				public String m_comments;
				//
				internal cTestReleaseNotes()
				{
					m_comments = "";
					m_document_base = eDocumentBase.NO_BASE;
					m_changes.Clear();
				}
				public cTestReleaseNotes(eDocumentBase document_base, params eChangeTypes[] changes)
				{
					m_comments = "";
					m_document_base = document_base;
					// A params call with no changes gives an empty array, and an explicit null is
					// also accepted; either way the change list stays empty.
					if (changes != null && changes.Length > 0)
					{
						m_changes.AddRange(changes);
					}
				}
				public cTestReleaseNotes(String comments, eDocumentBase document_base, params eChangeTypes[] changes)
				{
					m_comments = comments;
					m_document_base = document_base;
					if (changes != null && changes.Length > 0)
					{
						m_changes.AddRange(changes);
					}
				}
			}
			//ATTRIBUTES
			protected List<cTestReleaseNotes> m_test_release_notes = new List<cTestReleaseNotes>();
			//
			protected String m_dll_name;
			protected String m_dll_version;
			protected String m_part;
			protected String m_chapter;
			protected String m_name;
			protected Object m_additional_info;
			/// <summary>
			/// The short CreateTest overload copies this array into child tests created under this
			/// test's node.
			/// </summary>
			protected double[] m_used_edition_compatibility;
			protected int m_basic_priority;
			protected bool m_is_optional;
			//
			protected Object m_thread_lock = new Object();
			//
			protected cObjectTree m_test_node;
			/// <summary>
			/// Subtest that StartTest is running, so Abort can forward to it; after the loop it
			/// still holds the last subtest.
			/// </summary>
			protected aTestsequence current_subtest;
			//
			protected Thread thread_Testsequence;
			//
			private List<cTestModifier> m_current_modifier = new List<cTestModifier>();
			/// <summary>
			/// Select resets this to m_basic_priority.
			/// </summary>
			protected int m_current_priority;
			protected bool m_current_selected;
			/// <summary>
			/// Set through SetFirstOfTestRun and SetLastOfTestRun; StartTest adds the run-level
			/// notifications around this test when they are true.
			/// </summary>
			protected bool m_current_is_first_of_test_run;
			protected bool m_current_is_last_of_test_run;
			//
			protected List<aTestsequence> subtests = new List<aTestsequence>();
			/// <summary>
			/// Result of this test; it is registered with cBasicTestsequenceParameters between
			/// Start and Finish.
			/// </summary>
			protected cTestState test_state = new cTestState();
			//
			public iMessageControl myMessageControl
			{
				get
				{
					// Every test reaches the same message control through the static parameter
					// holder.
					return ((iMessageControl)cBasicTestsequenceParameters.myMessageControl);
				}
			}
			//METHODS
			public virtual bool StartTest()
			{
				// Run-level start comes before test-level start; the end side mirrors this, with
				// test end before run end.
				if (m_current_is_first_of_test_run == true)
				{
					StartTestNotification(eStartTestReason.START_OF_TEST_RUN);
				}
				StartTestNotification(eStartTestReason.START_OF_TEST);
				// Sets pass to true and clears references before any path can record a failure.
				test_state.Start(this);
				//
				if (IsSkipped() == true)
				{
					// Precedence is skip, replace, insufficient specification, incompatible
					// hardware, subtests, then RunTest; only the first match runs even if several
					// modifiers are queued.
					SkipTest();
				}
				else if (IsReplaced() == true)
				{
					ReplaceTest();
				}
				else if (IsInsufficientSpecified() == true)
				{
					InsufficientSpecifiedTest();
				}
				else if (IsIncompatibleHardware() == true)
				{
					IncompatibleHardwareTest();
				}
				else if (subtests.Count > 0)
				{
					// Every subtest runs even after one fails, and any failure fails this test.
					// Each subtest's Start and Finish replace and then clear the shared
					// current-test reference, so after the loop that reference is null rather than
					// this test's state.
					foreach (aTestsequence subtest in subtests)
					{
						current_subtest = subtest;
						if (current_subtest.StartTest() == false)
						{
							test_state.test_passed = false;
						}
					}
				}
				else
				{
					RunTest();
				}
				//
				EndTestNotification(eEndTestReason.END_OF_TEST);
				if (m_current_is_last_of_test_run == true)
				{
					EndTestNotification(eEndTestReason.END_OF_TEST_RUN);
				}
				// Clears the shared current-test reference and returns false if Failed or Abort
				// was called after Start.
				return (test_state.Finish());
			}
			/// <summary>
			/// Body of a leaf test; StartTest calls it only when no modifier applies and there are
			/// no subtests.
			/// </summary>
			protected abstract void RunTest();
			protected virtual void EndTestNotification(eEndTestReason reason)
			{
			}
			protected virtual void StartTestNotification(eStartTestReason reason)
			{
			}
			protected virtual Object GetAdditionalInfo(bool this_is_preamble)
			{
				return (null);
			}
			public virtual void AdditionalDataCallback(String additional_data)
			{
			}
			protected abstract void TestThread();
			/// <summary>
			/// With a parent, a new child node holding this test is appended, so the order of
			/// creation fixes its 1-based index; without a parent the test has no node.
			/// </summary>
			protected void CreateTest(String dll_name, String dll_version, double[] used_edition_compatibility, int basic_priority, String part, String chapter, String name, cObjectTree parent)
			{
				m_dll_name = dll_name;
				m_dll_version = dll_version;
				m_part = part;
				m_chapter = chapter;
				m_name = name;
				m_used_edition_compatibility = used_edition_compatibility;
				m_basic_priority = basic_priority;
				if (parent != null)
				{
					m_test_node = parent.CreateChildNode(new Object[] { this });
				}
				else
				{
					m_test_node = null;
				}
			}
			protected void CreateTest(String dll_name_version, int basic_priority, String part, String chapter, String name, cObjectTree parent)
			{
				// Takes edition compatibility from the parent node's first content item when that
				// item is an aTestsequence, otherwise uses an empty array, never null.
				double[] used_edition_compatibility = null;
				if (parent != null && parent.content != null && parent.content.Length > 0 && parent.content[0] != null)
				{
					Type content_type = parent.content[0].GetType();
					// Walks up the base types because the stored object is a derived test class,
					// whose own type never equals the abstract type.
					while (content_type != null)
					{
						if (content_type == typeof(aTestsequence))
						{
							used_edition_compatibility = ((aTestsequence)(parent.content[0])).GetUsedEditionCompatibility();
							break;
						}
						else
						{
							content_type = content_type.BaseType;
						}
					}
				}
				if (used_edition_compatibility == null)
				{
					used_edition_compatibility = new double[0];
				}
				if (dll_name_version.Length >= 8)
				{
					int position_of_blank_of_version = dll_name_version.LastIndexOf(" ");
					if (position_of_blank_of_version >= 0)
					{
						CreateTest(dll_name_version.Substring(0, position_of_blank_of_version), dll_name_version.Substring(position_of_blank_of_version + 1), used_edition_compatibility, basic_priority, part, chapter, name, parent);
					}
					else
					{
						CreateTest(dll_name_version, dll_name_version, used_edition_compatibility, basic_priority, part, chapter, name, parent);
					}
				}
				else
				{
					CreateTest(dll_name_version, dll_name_version, used_edition_compatibility, basic_priority, part, chapter, name, parent);
				}
			}
			/// <summary>
			/// Announces the test, then takes the comment and pass result from the first queued
			/// skip modifier; if that result is false the test is failed.
			/// </summary>
			protected void SkipTest()
			{
				myMessageControl.MessageEventTest(m_dll_name, m_dll_version, m_part, m_chapter, m_name, m_additional_info);
				String comment = "";
				bool test_passed = true;
				for (int i = 0;i < m_current_modifier.Count;i++)
				{
					if (m_current_modifier[i].m_skip != null && m_current_modifier[i].m_skip.Value == true)
					{
						comment = m_current_modifier[i].m_modify_comment;
						test_passed = m_current_modifier[i].m_test_passed;
						break;
					}
				}
				if (test_passed == false)
				{
					SetTestFailed();
				}
				// Sends the state's pass flag, so a failure set just above shows in the reported
				// result.
				myMessageControl.MessageEventTestResultSkip(comment, test_state.test_passed);
			}
			protected void ReplaceTest()
			{
				myMessageControl.MessageEventTest(m_dll_name, m_dll_version, m_part, m_chapter, m_name, m_additional_info);
				String comment = "";
				bool test_passed = true;
				// Scans from the end, unlike the other handlers, so the most recently added
				// replace modifier wins.
				for (int i = m_current_modifier.Count - 1;i >= 0;i--)
				{
					if (m_current_modifier[i].m_replace != null && m_current_modifier[i].m_replace.Value == true)
					{
						comment = m_current_modifier[i].m_modify_comment;
						test_passed = m_current_modifier[i].m_test_passed;
						break;
					}
				}
				if (test_passed == false)
				{
					SetTestFailed();
				}
				myMessageControl.MessageEventTestResultReplace(comment, test_state.test_passed);
			}
			protected void InsufficientSpecifiedTest()
			{
				myMessageControl.MessageEventTest(m_dll_name, m_dll_version, m_part, m_chapter, m_name, m_additional_info);
				String comment = "";
				bool test_passed = true;
				for (int i = 0;i < m_current_modifier.Count;i++)
				{
					if (m_current_modifier[i].m_insufficient_specified != null && m_current_modifier[i].m_insufficient_specified.Value == true)
					{
						comment = m_current_modifier[i].m_modify_comment;
						test_passed = m_current_modifier[i].m_test_passed;
						break;
					}
				}
				if (test_passed == false)
				{
					SetTestFailed();
				}
				myMessageControl.MessageEventTestResultInsufficientSpecified(comment, test_state.test_passed);
			}
			protected void IncompatibleHardwareTest()
			{
				myMessageControl.MessageEventTest(m_dll_name, m_dll_version, m_part, m_chapter, m_name, m_additional_info);
				String comment = "";
				bool test_passed = true;
				for (int i = 0;i < m_current_modifier.Count;i++)
				{
					if (m_current_modifier[i].m_incompatible_hardware != null && m_current_modifier[i].m_incompatible_hardware.Value == true)
					{
						comment = m_current_modifier[i].m_modify_comment;
						test_passed = m_current_modifier[i].m_test_passed;
						break;
					}
				}
				if (test_passed == false)
				{
					SetTestFailed();
				}
				// The result message carries only the comment, no pass flag.
				myMessageControl.MessageEventTestResultIncompatibleHardware(comment);
			}
			public String[] GetTestInformations()
			{
				return (new String[] { m_dll_name, m_dll_version, m_part, m_chapter, m_name });
			}
			public double[] GetUsedEditionCompatibility()
			{
				return m_used_edition_compatibility;
			}
			public String GetDLLName()
			{
				return (m_dll_name);
			}
			public String GetDLLVersion()
			{
				return (m_dll_version);
			}
			public String GetNameWithPart()
			{
				return (m_part + " " + m_chapter + " " + m_name);
			}
			public String GetName()
			{
				return (m_chapter + " " + m_name);
			}
			public String GetChapterWithPart()
			{
				return (m_part + " " + m_chapter);
			}
			/// <summary>
			/// Builds a header line with library name, version and full test name, then per note a
			/// dashed line, the document base, a comma-separated change list (left out when empty)
			/// and comments (left out when null or empty), then a closing dashed line and two blank
			/// lines. For changes EDITORIAL and TEST_FLOW the line reads "Changes: EDITORIAL,
			/// TEST_FLOW".
			/// </summary>
			public String GetTestReleaseNotes()
			{
				String release_notes = "";
				release_notes += GetDLLName() + " " + GetDLLVersion() + " - " + GetNameWithPart() + "\r\n";
				if (m_test_release_notes.Count > 0)
				{
					foreach (cTestReleaseNotes test_release_notes in m_test_release_notes)
					{
						release_notes += "----------------------------------------------------------------\r\n";
						release_notes += "Document base: " + test_release_notes.m_document_base.ToString() + "\r\n";
						for (int i = 0; i < test_release_notes.m_changes.Count; i++)
						{
							if (i == 0)
							{
								release_notes += "Changes: ";
							}
							release_notes += test_release_notes.m_changes[i].ToString();
							if (i < test_release_notes.m_changes.Count - 1)
							{
								release_notes += ", ";
							}
							if (i == test_release_notes.m_changes.Count - 1)
							{
								release_notes += "\r\n";
							}
						}
						if (test_release_notes.m_comments != null && test_release_notes.m_comments != "")
						{
							release_notes += "Comments: " + test_release_notes.m_comments + "\r\n";
						}
					}
					release_notes += "----------------------------------------------------------------\r\n";
				}
				else
				{
					release_notes += "No release notes\r\n";
				}
				release_notes += "\r\n\r\n";
				return (release_notes);
			}
			/// <summary>
			/// Puts the state back to not passed and not aborted with empty references; StartTest
			/// later sets it to passed.
			/// </summary>
			public void Init()
			{
				test_state.Init();
			}
			/// <summary>
			/// Runs under m_thread_lock. Marks the state aborted and failed, tries to abort the
			/// worker thread and send the ABORT notification while ignoring any exception, then
			/// recurses into the current subtest so nested tests are aborted down the chain. If
			/// Thread.Abort throws, the notification is not sent.
			/// </summary>
			public void Abort()
			{
				lock (m_thread_lock)
				{
					test_state.Abort();
					if (current_subtest != null)
					{
						if (thread_Testsequence != null)
						{
							try
							{
								thread_Testsequence.Abort();
								EndTestNotification(eEndTestReason.ABORT);
							}
							catch
							{
							}
						}
						current_subtest.Abort();
					}
					else
					{
						if (thread_Testsequence != null)
						{
							try
							{
								thread_Testsequence.Abort();
								EndTestNotification(eEndTestReason.ABORT);
							}
							catch
							{
							}
						}
					}
				}
			}
			public void SetLastOfTestRun(bool last_of_test_run)
			{
				m_current_is_last_of_test_run = last_of_test_run;
			}
			public void SetFirstOfTestRun(bool first_of_test_run)
			{
				m_current_is_first_of_test_run = first_of_test_run;
			}
			public bool GetTestPassed()
			{
				return (test_state.test_passed);
			}
			protected void SetTestFailed()
			{
				test_state.Failed();
			}
			/// <summary>
			/// Fails the test and records the reference; cTestState ignores a null reference.
			/// </summary>
			protected void SetTestFailed(String error_reference)
			{
				SetTestFailed();
				AddTestErrorReference(error_reference);
			}
			protected void AddTestErrorReference(String error_reference)
			{
				test_state.AddErrorReference(error_reference);
			}
			protected void AddTestWarningReference(String warning_reference)
			{
				test_state.AddWarningReference(warning_reference);
			}
			protected void AddTestReportReference(String report_reference)
			{
				test_state.AddReportReference(report_reference);
			}
			public bool IsOptional()
			{
				return (m_is_optional);
			}
			public bool IsSelected()
			{
				return (m_current_selected);
			}
			/// <summary>
			/// Modifiers pile up until Select clears them; one added with skip false is stored but
			/// never makes IsSkipped true.
			/// </summary>
			public void SetSkipped(bool skip, String skip_comment, bool test_passed = true)
			{
				m_current_modifier.Add(new cTestModifier(skip, null, null, null, skip_comment, test_passed));
			}
			/// <summary>
			/// True if any queued modifier has its skip flag set to true; the other Is methods
			/// check their own flag the same way.
			/// </summary>
			public bool IsSkipped()
			{
				foreach (cTestModifier modifier in m_current_modifier)
				{
					if (modifier.m_skip != null && modifier.m_skip.Value == true)
					{
						return (true);
					}
				}
				return (false);
			}
			public void SetReplaced(bool replace, String replace_comment, bool test_passed)
			{
				m_current_modifier.Add(new cTestModifier(null, replace, null, null, replace_comment, test_passed));
			}
			public bool IsReplaced()
			{
				foreach (cTestModifier modifier in m_current_modifier)
				{
					if (modifier.m_replace != null && modifier.m_replace.Value == true)
					{
						return (true);
					}
				}
				return (false);
			}
			public void SetInsufficientSpecified(bool insufficient_specified, String insufficient_specified_comment, bool test_passed)
			{
				m_current_modifier.Add(new cTestModifier(null, null, insufficient_specified, null, insufficient_specified_comment, test_passed));
			}
			public bool IsInsufficientSpecified()
			{
				foreach (cTestModifier modifier in m_current_modifier)
				{
					if (modifier.m_insufficient_specified != null && modifier.m_insufficient_specified.Value == true)
					{
						return (true);
					}
				}
				return (false);
			}
			/// <summary>
			/// Takes no pass argument: the modifier is always stored with test_passed false, so
			/// this outcome always fails the test.
			/// </summary>
			public void SetIncompatibleHardware(bool incompatible_hardware, String incompatible_hardware_comment)
			{
				m_current_modifier.Add(new cTestModifier(null, null, null, incompatible_hardware, incompatible_hardware_comment, false));
			}
			public bool IsIncompatibleHardware()
			{
				foreach (cTestModifier modifier in m_current_modifier)
				{
					if (modifier.m_incompatible_hardware != null && modifier.m_incompatible_hardware.Value == true)
					{
						return (true);
					}
				}
				return (false);
			}
			public int GetPriority()
			{
				return (m_current_priority);
			}
			/// <summary>
			/// Starts a new selection: priority returns to the basic value and every queued
			/// modifier is dropped, so modifiers must be added after Select and before StartTest.
			/// </summary>
			public void Select(bool select)
			{
				m_current_priority = m_basic_priority;
				m_current_selected = select;
				m_current_modifier.Clear();
			}
		}
	}
