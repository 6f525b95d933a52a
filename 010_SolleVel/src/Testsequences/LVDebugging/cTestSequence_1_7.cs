/*
 * Repeatedly sends a fixed batch of DALI RECALL MIN LEVEL and RECALL MAX LEVEL commands for a
 * length of time the user chooses. The constructor registers the sequence as test 1.7 with the 102
 * parameter and global objects and turns off iteration over logical units. TestThread asks for a
 * duration in minutes, turns it into a number of batches, builds each batch as a fresh list and
 * passes it to SendCommandList.
 */
using System.Collections.Generic;
using InterfacesEd2;
using ProbitConstants.DALI.Constants2;
using GeneralInterfaces;
using SolleVel.General;


namespace SolleVel.Testsequences.LVDebugging
{
	public class cTestSequence_1_7 : aTestsequenceEd2
	{
		public cTestSequence_1_7(string p, cObjectTree parent, aTestsequence overlying_node)
		{
			CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 0, p, "1.7", "RECALL MIN/MAX SendCommandList loops from 102-7.12", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);
			test_iterates_over_logical_units = false;
		}

		protected override void TestThread()
		{
            cGeneralSubTestsequences.current_test_sequence = this;

			//Run only if DUT or used equipment is not incompatible with selected device(s)
			if (m_global_102.internalBPS && (HardwareType == eHardwareType.ProbitLab))
			{
				// A DUT with an integrated bus power supply on ProbitLab hardware is rejected
				// before any user prompt or bus traffic.
				UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes", "DUT's with internal BPS can not be tested with this test system");
				return;
			}

			// ## WRITE_BLOCK:main {"stand_alone":false,"dependencies":"cGlobal_v102"}
            int timeUnderTest = mySequenceControl2.UserInput_Number("How long each test loop should run in minutes? (min. 1 minute)"); 

            // A reply of 0 is raised to 1 minute, so at least one batch is sent; other replies are
            // used unchanged.
            if (timeUnderTest == 0)
            {
                timeUnderTest = 1;
            }

            // Six batches per minute in integer arithmetic, e.g. 5 minutes gives 5 * 60 / 10 = 30
            // iterations of the outer loop.
            int delayTicks = timeUnderTest * 60 / 10;

            mySequenceControl2.DoAction("starting SendCommandList loop test", eDoActions.AC_External_Information_for_User, new object[] { });


		for (int j = 0; j < delayTicks; j++)
		{
            // A new list is built on each iteration, so every SendCommandList call gets its own 21
            // commands: ten MIN/MAX pairs and a closing MIN.
            List<cCommandElementBase> timerCommands = new List<cCommandElementBase>();

			for (int i = 0; i < 10; i++)
			{
			    // Only the first RECALL MIN in each batch passes null as the first transmit
			    // argument; every later command passes 0.
			    if(i == 0) 
				{
				    // Recall min level
				    timerCommands.Add(
						new cCommandElement2(eDALICommand2.DT6_Command_6_RECALL_MIN_LEVEL, null, null,
							new cTransmitInformation(
								null,
								null,
								480000,
								480000,
								1)));
				} 
                else
				{
				    // Recall min level
				    timerCommands.Add(
						new cCommandElement2(eDALICommand2.DT6_Command_6_RECALL_MIN_LEVEL, null, null,
							new cTransmitInformation(
								0,
								null,
								480000,
								480000,
								1)));
				}

				// Recall max level
				timerCommands.Add(
						new cCommandElement2(eDALICommand2.DT6_Command_5_RECALL_MAX_LEVEL, null, null,
							new cTransmitInformation(
								0,
								null,
								480000,
								480000,
								1)));
		    }
			// The closing RECALL MIN has null in place of both 480000 values, and the batch ends
			// on a MIN command.
			timerCommands.Add(
				new cCommandElement2(eDALICommand2.DT6_Command_6_RECALL_MIN_LEVEL, null, null,
						new cTransmitInformation(
							0,
							null,
							null,
							null,
							1)));
			
			SendCommandList(timerCommands, null);
		}	

		// ## END_WRITE_BLOCK
		}
	}
}
