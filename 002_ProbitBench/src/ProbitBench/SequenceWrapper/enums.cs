namespace ProbitBench.SequenceWrapper
{
	#region Enumerations

	//--------------------------------------------------------------------------------
	public enum eFixedBool           { NO = 0, YES = 1 }
	
	//--------------------------------------------------------------------------------
	public enum eFixedBoolEd2Preamble     { NO = 0, YES = 1, PREAMBLE = 2 }

	//--------------------------------------------------------------------------------
	public enum eFixedOKEd2Preamble     { OK = 0, PREAMBLE = 1 }
	
	//--------------------------------------------------------------------------------
	internal enum eScopeMeasure { MANUAL = 0, PICO_SCOPE }

	//--------------------------------------------------------------------------------
	internal enum eLightMeasure { MANUAL = 0, EXTERNAL_LIGHT_METER }

	//--------------------------------------------------------------------------------
	internal enum eColourMeasure { MANUAL = 0, EXTERNAL_COLOUR_METER }

	//--------------------------------------------------------------------------------
	internal enum eStepResult { UNKNOWN=-1, PASSED = 0, FAILED = 1 }

	//--------------------------------------------------------------------------------
	internal enum eTestResult
	{
		/// <summary>
		/// The numeric values may be stored or compared outside this enum, so keep them fixed when
		/// adding members.
		/// </summary>
		UNKNOWN						=-1,
		PASSED						= 0,
		FAILED						= 1,

		ABORTED						= 2,
		UNKNOWN_ABORT			    = 3,

		/// <summary>
		/// Codes 4 to 6 are the passed variants and 8 to 10 their failed counterparts, in the same
		/// order, each failed code being its passed code plus 4.
		/// </summary>
		SKIPPED_PASSED				= 4,
		REPLACED_PASSED				= 5, // Measurement failed, but after replacing the results, these step is been successfull
		INSUFFICIENT_SPECIFIED_PASSED = 6, // Measurement failed or passed, but after replacing the results, these step has an insufficient specification and was replaced to passed 

		/// <summary>
		/// INCOMPATIBLE_HARDWARE sits between the passed and failed variants, so a plain numeric
		/// range test does not separate passed from failed.
		/// </summary>
		INCOMPATIBLE_HARDWARE		=7,

		SKIPPED_FAILED					 = 8,
		REPLACED_FAILED					 = 9,
		INSUFFICIENT_SPECIFIED_FAILED = 10,

		/// <summary>
		/// ABORT and INITIAL name existing codes.
		/// </summary>
		ABORT						= ABORTED,
		INITIAL						= PASSED,
	}
	#endregion
}
