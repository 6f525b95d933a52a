	/*
	 * Marks the root of a test tree; adds nothing to aTestsequence.
	 */
	namespace GeneralInterfaces
	{
		public abstract class aTestsequenceRoot : aTestsequence
		{
		}
	}
