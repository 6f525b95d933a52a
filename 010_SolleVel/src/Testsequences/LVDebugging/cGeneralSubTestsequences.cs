/*
 * Runs an automated power cycle through the test sequence stored in current_test_sequence. A macro
 * disconnects the interface, waits and reconnects it; the caller then waits out the macro's
 * runtime plus a fixed settle time.
 */
using InterfacesEd2;
using ProbitConstants.Probit.Defines;

namespace SolleVel.Testsequences.LVDebugging
{		
	static class cGeneralSubTestsequences
	{
		/// <summary>
		/// Stays null until a test sets it, and both methods dereference it.
		/// </summary>
		public static aTestsequenceEd2 current_test_sequence = null;
		

		private static bool Macro_PowerCylce_DurationAndOnTimeCritical(double delay, ref double wait_macro_runtime)
		{
			bool ret_val = true;
			
			// A delay of exactly 5 is replaced by 0.55, so 550 is waited and added to the runtime
			// instead of 5000.
			if(delay == 5)
			{
				delay = 0.55;
			}
			
			// &= on bool always evaluates the right side, so all three macro steps are queued even
			// after one of them fails.
			ret_val &= current_test_sequence.mySequenceControl2.DoActionAsMacro("Disconnect: interface", eDoActionsAsMacro.CustomerDefined2, new object[] {false});
      		ret_val &= current_test_sequence.WaitAsMacro(delay*1000);
			ret_val &= current_test_sequence.mySequenceControl2.DoActionAsMacro("Connect: interface", eDoActionsAsMacro.CustomerDefined2, new object[] {true});
			
			
			wait_macro_runtime+=(delay*1000);
			return ret_val;
		}
		
		public static void PowerCycleAndWaitForDecoder_PowerCycleDurationCritical(double delay)
		{
			current_test_sequence.Wait(500);
			current_test_sequence.myMessageControl.StartBundleMessages();
			
			// Starts at 200 and grows by delay*1000. For example, a delay of 1 gives 1200, waited
			// hidden after the macro.
			double total_runtime_macro = 200;

			bool ret_val = current_test_sequence.SetupMacroMode(cMacroModeEnums.eMacroMode.Active);
			
			if(ret_val)
			{
				ret_val &= Macro_PowerCylce_DurationAndOnTimeCritical(delay, ref total_runtime_macro);
			}
			if(ret_val)
			{
				ret_val &= current_test_sequence.mySequenceControl2.DoAction(null, eDoActions.OP_Delay_By_User, new object[] {(ushort)(1)});
			}

			current_test_sequence.myMessageControl.StopBundleMessages(ret_val, "Macro execute:");
			if(!ret_val)
			{
				// Macro mode is switched off before the test halts.
				current_test_sequence.SetupMacroMode(cMacroModeEnums.eMacroMode.Inactive);
				current_test_sequence.UnexpectedHalt("Applying automated power cycle ok?", "No",
				                        "Automated power cycle not applied correctly. Please check test sequence options for automated mains power source.", 
				                        "Yes");
			}
			else
			{
				current_test_sequence.WaitHidden(total_runtime_macro);
			}

			// This fixed wait runs after both outcomes.
			long wait_ms = 1200;
			current_test_sequence.Wait(wait_ms);

		}
		
	}
}
