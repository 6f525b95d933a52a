/*
 * Static holder for the running sequence, which the preamble sets to itself when its thread
 * starts.
 */
using InterfacesEd2;

namespace SolleVel.Testsequences.InterFrame
{
	static class cGeneralSubTestsequences
	{
		public static aTestsequenceEd2 current_test_sequence;
	}
}
