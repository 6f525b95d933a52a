	/*
	 * Holds one test's pass and abort flags and its lists of error, warning and report references.
	 * Start resets it to passed and registers it as the current test in
	 * cBasicTestsequenceParameters; Finish clears that registration and returns the result. Init
	 * sets it to not passed, so a test reads as failed until it has started.
	 */
	using System.Collections.Generic;

	namespace GeneralInterfaces
	{
		public class cTestState
		{
			public List<string> error_references = new List<string>();
			public List<string> warning_references = new List<string>();
			public List<string> report_references = new List<string>();
			//
			public aTestsequence m_sequence;
			public bool test_passed;
			public bool test_aborted;
			//
			public void Init()
			{
				test_passed = false;
				test_aborted = false;
				error_references.Clear();
				warning_references.Clear();
				report_references.Clear();
			}
			public void Start(aTestsequence sequence)
			{
				m_sequence = sequence;
				test_passed = true;
				error_references.Clear();
				warning_references.Clear();
				report_references.Clear();
				//
				cBasicTestsequenceParameters.m_current_test = this;
			}
			public void Abort()
			{
				test_passed = false;
				test_aborted = true;
			}
			public bool Finish()
			{
				cBasicTestsequenceParameters.m_current_test = null;
				return (test_passed);
			}
			public void Failed()
			{
				// Leaves test_passed false whatever it was; only Start sets it back to true.
				test_passed = test_passed == true ? false : false;
			}
			public void AddErrorReference(string error_reference)
			{
				// A null reference is dropped without error.
				if (error_reference != null && error_references != null)
				{
					error_references.Add(error_reference);
				}
			}
			public void AddWarningReference(string warning_reference)
			{
				if (warning_reference != null && warning_references != null)
				{
					warning_references.Add(warning_reference);
				}
			}
			public void AddReportReference(string report_reference)
			{
				if (report_reference != null && report_references != null)
				{
					report_references.Add(report_reference);
				}
			}
		}
	}
