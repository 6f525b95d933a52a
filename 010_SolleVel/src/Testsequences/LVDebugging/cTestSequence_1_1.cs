/*
 * Checks how a set of control gears randomise their addresses. The operator gives the number of
 * gears, the number of loops and two options. Each loop sends RANDOMISE and reads every gear's
 * 24-bit random address by short address. Results are kept per gear, either as a plain list or as
 * distinct addresses with repeat counts. After all loops, each gear's number of valid readouts is
 * compared with the loop count, and every collected address is reported in hex.
 */
using System;
using System.Collections.Generic;

using GeneralInterfaces;
using InterfacesEd2;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.DALI.Helper2;

namespace SolleVel.Testsequences.LVDebugging
{
	public class cTestSequence_1_1 : aTestsequenceEd2
	{
		public cTestSequence_1_1(string p, cObjectTree parent, aTestsequence overlying_node) : base()
		{
			CreateTestEd2_102(General.cDLLInformation.m_dll_info.GetDLLName(), General.cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 0, p, "1.1", "Randomiser Quality Check", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);
		}
		
		/// <summary>
		/// Holds one collected address of a gear. recurrences counts only the sightings after the
		/// first, so a new entry stands for one readout.
		/// </summary>
		private class cRandomAddressInfo
		{
			public cRandomAddressInfo(int? address)
			{
				random_address = address;
				recurrences = 0;
			}
			public int? random_address;
			public int recurrences;
		}
		
		protected override void TestThread()
		{
			cGeneralSubTestsequences.current_test_sequence = this;
			
			if(m_global_102.internalBPS && (this.HardwareType == eHardwareType.ProbitLab))
			{
				UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes", 
					"DUT's with internal BPS can not be tested with this test system", "No");
				return;
			}
			
			int item = 1;
			
			int control_gear_count = mySequenceControl2.UserInput_Number("How many control gears?");
			int loops_count = mySequenceControl2.UserInput_Number("How many loops?");
			// With reinit, each loop gets its own INITIALISE and TERMINATE. Without it, a single
			// initialisation spans all loops.
			bool reinit = mySequenceControl2.UserInput_YesNo("Should be each loop reinitialized?");
			bool recurrences = mySequenceControl2.UserInput_YesNo("Should be recurrences counted for each random addresses?");
			
			// One list per gear, indexed by the short address used for the queries, from 0 to the
			// gear count minus one.
			List<cRandomAddressInfo>[] random_addresses = new List<cRandomAddressInfo>[control_gear_count];
			for(int gear=0; gear<control_gear_count; gear++)
			{
				random_addresses[gear] = new List<cRandomAddressInfo>();
			}
			
			// RESET, a 300 wait and TERMINATE come before any initialisation.
			SendCommand(eDALICommand2.RESET, null,				null, null);
			Wait(300);
			SendCommand(eDALICommand2.TERMINATE, null,				null, null);
			if(!reinit)
			{
				SendCommand(eDALICommand2.INITIALISE, 0,				null, null);
			}
			for(int loop=0; loop<loops_count; loop++)
			{
				if(reinit)
				{
					SendCommand(eDALICommand2.INITIALISE, 0,				null, null);
				}
				
				SendCommand(eDALICommand2.RANDOMISE,  null,				null, null);
				
				Wait(100);
				
				for(int gear=0; gear<control_gear_count; gear++)
				{
					int? read_out_h_value	= null;
					int? read_out_m_value	= null;
					int? read_out_l_value	= null;
					
					read_out_h_value = SendCommand(eDALICommand2.QUERY_RANDOM_ADDRESS_H, null, new cAddressInformation2(eDeviceAddressType.Short, gear));
					read_out_m_value = SendCommand(eDALICommand2.QUERY_RANDOM_ADDRESS_M, null, new cAddressInformation2(eDeviceAddressType.Short, gear));
					read_out_l_value = SendCommand(eDALICommand2.QUERY_RANDOM_ADDRESS_L, null, new cAddressInformation2(eDeviceAddressType.Short, gear));
					
					// A readout counts only if all three replies are present and non-negative; a
					// null reply makes its comparison false.
					if((read_out_h_value >= 0) && (read_out_m_value >= 0) && (read_out_l_value >= 0) && 
						read_out_h_value.HasValue && read_out_m_value.HasValue && read_out_l_value.HasValue)
					{
						// The three bytes are packed high to low. For example, 0x12, 0x34 and 0x56
						// give 0x123456.
						int? random_address = (read_out_h_value << 16) | (read_out_m_value<<8) | read_out_l_value;
						
						if(recurrences)
						{
							bool found = false;
							
							// Linear search in this gear's list. A matching address gets its count
							// raised, and an address not yet seen gets a new entry.
							foreach(cRandomAddressInfo random_address_info in random_addresses[gear])
							{
								if((random_address_info != null) && (random_address_info.random_address == random_address))
								{
									random_address_info.recurrences++;
									found = true;
									break;
								}
							}
							if(!found)
							{
								random_addresses[gear].Add(new cRandomAddressInfo(random_address));
							}
						}
						else
						{
							random_addresses[gear].Add(new cRandomAddressInfo(random_address));
						}
					}
					else
					{
						Error("Random Address readout ok?", "No", item, "At loop "+loop.ToString()+": Readout failed for gear "+gear.ToString(), "Yes");
					}
				}
				if(reinit)
				{
					SendCommand(eDALICommand2.TERMINATE, null,				null, null);
				}
			}
			if(!reinit)
			{
				SendCommand(eDALICommand2.TERMINATE, null,				null, null);
			}
			
			// Per-gear count errors are reported under item 2 and the address list under item 3.
			item++;
			
			for(int gear=0; gear<control_gear_count; gear++)
			{
				int generated_addresses = 0;
				foreach(cRandomAddressInfo random_address_info in random_addresses[gear])
				{
					if(random_address_info != null)
					{
						// Each entry stands for recurrences+1 readouts, so the sum equals the
						// number of successful readouts in either mode. For example, with 10 loops
						// and 2 failed readouts the sum is 8, and the error below reports 2
						// time(s).
						generated_addresses+=(random_address_info.recurrences+1);
					}
				}
				if(generated_addresses == 0)
				{
					Error("Gear "+gear.ToString()+" has not generated any valid random address", "", item, "", "");
				}
				else
				{
					if(generated_addresses != loops_count)
					{
						Error("Gear "+gear.ToString()+" has not generated valid random address "+(loops_count-generated_addresses).ToString()+" time(s)", "", item, "", "");
					}
				
					foreach(cRandomAddressInfo random_address_info in random_addresses[gear])
					{
						if(random_address_info != null)
						{
							if(recurrences)
							{
								Report("Gear "+gear.ToString()+" generated random address:", ValueStr(random_address_info.random_address, eStrFormat.Hex), item+1, "recurrences: "+random_address_info.recurrences.ToString(), "");
							}
							else
							{
								Report("Gear "+gear.ToString()+" generated random address:", ValueStr(random_address_info.random_address, eStrFormat.Hex), item+1, "", "");
							}
						}
					}
				}
			}
		}
	}
}
