/*
 * Runs the preamble for DALI control gear. It sets default bus timing and supply values, then asks
 * the operator or stored test parameters about the power arrangement and device limits, and copies
 * the results into the shared global and static parameter objects. It then switches on the bus
 * supply and interface, checks that gear answers a broadcast query, and assigns short addresses
 * through AddressPreamble. That search gives each found unit the short address equal to its
 * logical-unit index. Device-type and version data are then gathered per unit, and the operator
 * picks which units later tests run on.
 */
using System;
using InterfacesEd2;
using GeneralInterfaces;
using SolleVel.General;
using ProbitConstants.DALI.Constants2;
using SupportLibrary.Safe;

namespace SolleVel.Testsequences.Prerequisites
{
	public class cTestSequence_1 : aTestsequenceEd2
	{
		public cTestSequence_1(string p,cObjectTree parent, aTestsequence overlying_node) 
		{
			// Registers this node as test "1", named Preamble. Edition compatibility comes from
			// the overlying node, and the node shares the global test-parameter object and the 102
			// global object that the thread fills.
			CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(),
										cDLLInformation.m_dll_info.GetDLLVersion(),
										overlying_node.GetUsedEditionCompatibility(),
										0,
										p,
										"1",
										"Preamble",
										parent,
										cTestparameters.m_testparameters,
										cGlobal.m_global_102);


			// The node starts with power, bus connection and BPS off. The thread itself turns on
			// BPS and, for devices that are not bus powered, external power through DoAction.
			power_on_at_start = false;
			dali_connected_at_start = false;
			bps_enable_at_start = false;
			test_is_preamble = true;
		}
		protected override object GetAdditionalInfo(bool this_is_preamble)
		{
			// The caller's argument is overwritten, so the base always builds its info as for a
			// preamble.
			this_is_preamble = true;
			return base.GetAdditionalInfo(this_is_preamble);
		}
		protected override void TestThread()
		{
			cGeneralSubTestsequences.current_test_sequence = this;
			// Cleared first, so that any exit before the final assignment leaves the preamble
			// marked as not run, such as the return for an internal BPS on the lab hardware.
			m_testparameters.m_preamble_has_run_once_102 = false;

			// default bus values
			m_global_102.VbusHigh = 16.0;		// V
			m_global_102.VbusLow  =  0.0;		// V
			m_global_102.Ibus     = 250.0;	    // mA
			m_global_102.fallTime =   3;
			m_global_102.riseTime =   3;
			m_global_102.halfBitTime         = 417;
			m_global_102.doubleHalfBitTime   = 833;
			m_global_102.settlingTime        = 15.0;
			m_global_102.LightMeasurementDelay = 40.0;

			// default minimum ballast physical resource to voltage ratio
			m_global_102.PhysicalMin = 1;

			// read edition dependent parameter:
			cSafe.ConvertTo(mySequenceControl2.GetTestparameter(eValueTestparameterID.MINIMUM_PHYSICAL_RESOURCE_TO_VOLTAGE_RATIO.ToString()),
										 ref m_global_102.PhysicalMin);

			// general question whether bus powered device:
			m_global_102.busPowered = mySequenceControl2.UserInput_YesNo("Is DUT a bus-powered device?",
									eYesNoTestparameterID.BUS_POWERED_DEVICE.ToString());

			// if bus powered: what is the maximum current consumption
			m_global_102.internalUsedCurrent = 2.0; // mA
			// Devices that are not bus powered keep the 2.0 mA preset. Only a bus-powered device
			// has its consumption read from the operator or a stored parameter.
			if (m_global_102.busPowered)
			{
				m_global_102.internalUsedCurrent = mySequenceControl2.UserInput_Current(
															eCurrentUnits.mA, "Enter the current consumption shown on the label or stated in the literature",
															eValueTestparameterID.MAX_CURRENT_CONSUMPTION_102.ToString());
			}

			// has the device an internal power supply?
			m_global_102.internalBPS = mySequenceControl2.UserInput_YesNo("Has device a bus power supply unit integrated?",
										eYesNoTestparameterID.INTEGRATED_BPS_DEVICE.ToString());
			// This combination ends the thread here through UnexpectedHalt and return. That
			// happens before any hardware is configured and while the preamble flag is still
			// false.
			if (m_global_102.internalBPS && HardwareType == eHardwareType.ProbitLab)
			{
				UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes",
					"DUT's with internal BPS can not be tested with this test system", "No");
				return;
			}

			if (m_global_102.internalBPS)
			{
				// A device that is both bus powered and has an integrated supply is treated as
				// having none. internalBPS is cleared, so the later copy reports no integrated
				// BPS, and the operator is told not to attach any external supply.
				if (m_global_102.busPowered)
				{
					// not allowed to connect it any power source
					m_global_102.internalBPS = false;
					mySequenceControl2.UserInput_OK("This DUT shall not be connected to any external power supply for all tests");
				}
				else // if not busPowered:
				{
					// When the device has its own supply, its consumption counts as a fixed 1.0
					// mA.
					m_global_102.internalUsedCurrent = 1.0;

					m_global_102.internalVoltage = mySequenceControl2.UserInput_Voltage(
															eVoltageUnits.V, "Enter the open circuit voltage of the internal bus power supply",
															eValueTestparameterID.BUS_VOLTAGE.ToString());

					// read the rated current from the label
					m_global_102.maxSupplyCurrent = mySequenceControl2.UserInput_Current(
																eCurrentUnits.mA, "Enter the specified maximum current of the internal bus power supply, shown on the label or stated in the literature",
																eValueTestparameterID.RATED_SUPPLY_CURRENT.ToString());

					// the difference to the maximum supply current gets fed to the output.
					m_global_102.VbusHigh = m_global_102.internalVoltage;
					// For example, a rated 200 mA gives Ibus = 250 - 200 = 50 mA. A rating above
					// 250 mA would make Ibus negative.
					m_global_102.Ibus = 250.0 - m_global_102.maxSupplyCurrent;
				}

				// Math.Round without a mode rounds halves to even, so 2.5 s becomes 2 s. The NVM
				// and startup times below round halves away from zero instead; for example, an NVM
				// time of 45.1234 s becomes 45.123 and is then clamped to 30.
				m_global_102.powerSupplyDepleteTime = Convert.ToInt32(Math.Round(mySequenceControl2.UserInput_Time(
												eTimeUnits.s, "How much time is needed to deplete the power supply (completely emptying the power supply)?",
												eValueTestparameterID.DEPLETE_TIME.ToString())));

				// literature shutdown?
				m_global_102.literatureShutDown = mySequenceControl2.UserInput_YesNo("Is a shutdown mechanism described in the literature?",
										eYesNoTestparameterID.LITERATURE_SHUTDOWN.ToString());
			}


			// read edition dependent parameter:
			m_global_102.NVMSaveTime = Math.Round(mySequenceControl2.UserInput_Time(
															eTimeUnits.s,
															"Enter the NVM save time required by DUT [0,30].",
															eValueTestparameterID.NVM_SAVE_TIME_102.ToString()),
															3, // three digits are fine
															MidpointRounding.AwayFromZero);
			// but in any case enforce 0 <= NVM_Save_Time <= 30.
			m_global_102.NVMSaveTime = cBasicFunctions.Min(cBasicFunctions.Max(0.0, m_global_102.NVMSaveTime), 30.0);

			// ask the user to apply these values:
			mySequenceControl2.UserInput_OK("Set power supply such to have " + m_global_102.VbusHigh.ToString() +
					" V bus high and " + m_global_102.Ibus.ToString() + " mA and connect the DUT",
					eOKTestparameterID.OK.ToString());

			// From here the supply, low level, slopes and half-bit time are also held in static
			// fields of cBasicTestsequenceParameters. The bus-powered copy decides below whether
			// external power is switched on.
			cBasicTestsequenceParameters.m_bus_powered_device = m_global_102.busPowered;
			cBasicTestsequenceParameters.m_integrated_bps_device = m_global_102.internalBPS;
			cBasicTestsequenceParameters.m_standard_bps_voltage = m_global_102.VbusHigh;
			cBasicTestsequenceParameters.m_standard_bps_current_limit = m_global_102.Ibus;
			cBasicTestsequenceParameters.m_standard_low_voltage = m_global_102.VbusLow;
			// The casts narrow the values: rise and fall time 3 fit a byte, and half-bit time 417
			// fits a ushort. That single half-bit value feeds both Te high and Te low.
			cBasicTestsequenceParameters.m_standard_rise_time = (byte)m_global_102.riseTime;
			cBasicTestsequenceParameters.m_standard_fall_time = (byte)m_global_102.fallTime;
			cBasicTestsequenceParameters.m_standard_te_high = (ushort)m_global_102.halfBitTime;
			cBasicTestsequenceParameters.m_standard_te_low = (ushort)m_global_102.halfBitTime;

			///////////////////////////////
			// test specific Preparation
			///////////////////////////////
			// configure ProbitLab
			myMessageControl.SuppressAutoMessages(true);
			// Automatic messages are suppressed while the supply, slopes, pulse width and low
			// level are applied and the interface relay is closed. The 2000 ms hidden wait comes
			// before messages resume and the first query is sent.
			mySequenceControl2.DoAction("Apply: BPS voltage and current", eDoActions.SET_BPS, new object[2]);
			mySequenceControl2.DoAction("Apply: Enable BPS", eDoActions.BPS_ON_OFF, new object[] { true });
			mySequenceControl2.DoAction("Apply: transmitter slopes", eDoActions.SET_SLOPES, new object[2]);
			mySequenceControl2.DoAction("Apply: transmitter pulse width", eDoActions.SET_PERIOD_TIME, new object[2]);
			mySequenceControl2.DoAction("Apply: transmitter low voltage", eDoActions.SET_LOW, new object[1]);
			mySequenceControl2.DoAction("Connect: interface", eDoActions.RELAY_SYS, new object[] { true });
			// Only devices that are not bus powered get the external supply switched on.
			if (!cBasicTestsequenceParameters.m_bus_powered_device) // if not bus powered
				mySequenceControl2.DoAction("Switch_on: external power", eDoActions.SWITCH_EXT, new object[] { true });
			WaitHidden(2000);
			myMessageControl.SuppressAutoMessages(false);

			/////////////////////////////////
			// test that ballast is commissioned and connected
			/////////////////////////////////
			SendCommand(eDALICommand2.QUERY_CONTROL_GEAR, null, new cAddressInformation2(eDeviceAddressType.BROADCAST, null));
			// For the broadcast query, NO means no gear answered and halts. A violation halts only
			// for edition 2.0 and later, so in edition 1 it is accepted. Any other answer that is
			// not YES halts.
			if (EqualsNo(answer))
				Halt("answer == NO?", "Yes", 1, "DUT not found", "No");
			else if (EqualsViolation(answer))
			{
				if (cBasicTestsequenceParameters.m_used_edition >= 2.0)
					Halt("answer == violation?", "Yes", 1, "DUT not answered properly", "No");
			}
			else if (!EqualsYes(answer))
				Halt("(answer != YES) AND (answer != NO) AND (answer != violation)?", "Yes", 1, "DUT not answered properly", "No");

			/////////////////////////////////
			// additional manual user input:
			/////////////////////////////////

			// safe lamp connection
			m_global_102.safeLampConnection = mySequenceControl2.UserInput_YesNo(
										"Is it allowed to disconnect lamp from control gear while lamp is on?",
										eYesNoTestparameterID.SAFE_LAMP_CONNECTION.ToString());

			// startup time:
			m_global_102.startupTimeLimit = Convert.ToInt32(Math.Round(mySequenceControl2.UserInput_Time(
										eTimeUnits.s, "Enter the default startup time limit (please enter the maximum for all lamps), 3 s minimum.",
										eValueTestparameterID.STARTUP_TIME.ToString()),
										MidpointRounding.AwayFromZero));
			// The time is rounded away from zero, then raised to at least 3 s: 2.5 gives 3, 1.2
			// gives 1 and then 3, and 7.5 gives 8.
			m_global_102.startupTimeLimit = cBasicFunctions.Max(3, m_global_102.startupTimeLimit);

			// d.c. supported
			m_global_102.dcExternalPowerSupply = mySequenceControl2.UserInput_YesNo(
										"Is d.c. supported and provided as external power supply?",
										eYesNoTestparameterID.DC_SUPPLIED.ToString());


			/////////////////////////////////
			// assign addresses
			/////////////////////////////////
			if (cBasicTestsequenceParameters.m_used_edition >= 2.0)
			{ // reset the operating mode of all units:
				// For edition 2.0 and later, DTR0 = 0 followed by a broadcast SET_OPERATING_MODE
				// puts every unit in operating mode 0 before logical units are counted.
				SendCommand(eDALICommand2.DTR0, 0);
				SendCommand(eDALICommand2.SET_OPERATING_MODE, null, new cAddressInformation2(eDeviceAddressType.BROADCAST, null));
			}
			// For edition 1 the count starts at 1 and is later replaced by the number of assigned
			// addresses, so the consistency check always matches for that edition.
			int numberOfLogicalUnits = 1;
			if (cBasicTestsequenceParameters.m_used_edition >= 2.0)
				numberOfLogicalUnits = cGeneralSubTestsequences.GetNumberOfLogicalUnits();


			// this checks directly whether a unit has short address 63, because this the index for the test application
			if (numberOfLogicalUnits == 64)
			{
				// This branch skips addressing entirely, so numberShortAddresses and the
				// logicalUnit list are left as they were.
				Halt("numberOfLogicalUnits == 64?", "Yes", 2,
					"Bus unit has 64 logical units. Short address 63 is used for testing, therefore testing of this device is aborted.", "No");
			}
			else
			{
				m_global_102.numberShortAddresses = AddressPreamble();

				if (m_global_102.numberShortAddresses == 0)
				{
					// Zero means the search assigned no address at all.
					Halt("GLOBAL_numberShortAddresses == 0?", "Yes", 3, "No units found.", "No");
				}
				else if (m_global_102.numberShortAddresses >= 64)
				{
					Halt("GLOBAL_numberShortAddresses >= 64?", "Yes", 4, "Too many units found.", "No");
				}
				else
				{
					// handle edition 1 version reports:
					if (cBasicTestsequenceParameters.m_used_edition < 2.0)
					{
						numberOfLogicalUnits = m_global_102.numberShortAddresses;
						if (numberOfLogicalUnits == 64)
						{
							Halt("numberOfLogicalUnits == 64?", "Yes", 2,
								"Bus unit has 64 logical units. Short address 63 is used for testing, therefore testing of this device is aborted.", "No");
						}
					}
					// check consistency
					if (m_global_102.numberShortAddresses != numberOfLogicalUnits)
					{
						// For edition 2.0 and later, the count the units report must equal the
						// count of assigned addresses. For example, 3 logical units with 2
						// addresses gives "Expected: 3. Actual: 2."
						Error("GLOBAL_numberShortAddresses != numberOfLogicalUnits?", "Yes", 1,
							"Number assigned short addresses differs from number of logical units available in the bus unit. Expected: "
							+ numberOfLogicalUnits.ToString() + ". Actual: " + m_global_102.numberShortAddresses.ToString() + ".", "No");
					}


					/////////////////////////////////
					// for each logical unit needs the following information: DT6, DT8 (two times), number of channel .
					/////////////////////////////////
					m_global_102.logicalUnit.Clear();
					// The list is rebuilt with one entry per assigned address. AddressPreamble
					// gives each unit the short address equal to its index and checks for gaps, so
					// list position logUnit stands for short address logUnit.
					for (int logUnit = 0; logUnit < m_global_102.numberShortAddresses; logUnit++)
					{
						m_global_102.logicalUnit.Add(new cGlobalEd2_102.cLogicalUnit(logUnit));

						if (cBasicTestsequenceParameters.m_used_edition >= 2.0)
						{
							// The editions use different device-type queries. The version query
							// then receives the device types found, and each unit gets three
							// light-source slots preset to -1.
							m_global_102.logicalUnit[logUnit].deviceType.AddRange(cGeneralSubTestsequences.GetSupportedDeviceTypes(logUnit));
							m_global_102.logicalUnit[logUnit].extendedVersionNumber.AddRange(
								cGeneralSubTestsequences.GetExtendedVersionNumber(logUnit, m_global_102.logicalUnit[logUnit].deviceType.ToArray()));
							m_global_102.logicalUnit[logUnit].lightSource.AddRange(new int[] { -1, -1, -1 });
						}
						else
						{
							m_global_102.logicalUnit[logUnit].deviceType.AddRange(cGeneralSubTestsequences.GetSupportedDeviceTypes_Ed1(logUnit));
							m_global_102.logicalUnit[logUnit].extendedVersionNumber.AddRange(
								cGeneralSubTestsequences.GetExtendedVersionNumber(
									logUnit, m_global_102.logicalUnit[logUnit].deviceType.ToArray()));
							m_global_102.logicalUnit[logUnit].lightSource.AddRange(new int[] { -1, -1, -1 });
						}
					}


					/////////////////////////////////
					// ask for the logical unit to run the test for (default: first):
					/////////////////////////////////
					// first decide, whether one unit shall be tested or all units
					m_global_102.currentUnderTestLogicalUnit = 0;
					if (m_global_102.numberShortAddresses != 1)
					{
						// A yes here, stored in specific, marks every unit for testing. A no leads
						// to one question per unit.
						bool specific = mySequenceControl2.UserInput_YesNo("Shall the tests be run for all logical units?",
							eYesNoTestparameterID.RUN_ALL_LOGICAL_UNITS.ToString());

						if (specific) // all units shall be tested
						{
							for (int i = 0; i < m_global_102.numberShortAddresses; i++)
								m_global_102.logicalUnit[i].runTests = true;
						}
						else
						{
							bool autoSelected = false;
							System.Collections.Generic.List<int> autoSelectedLogicalUnits = null;

							// If the stored RUN_SELECTED_LOGICAL_UNITS parameter is a string, it
							// is parsed with a space separator and bounds 0 and 63. A non-empty
							// result switches the loop to automatic answers. For example, "0 2"
							// with three units passes yes for units 0 and 2 and no for unit 1.
							object testparameter_info = mySequenceControl2.GetTestparameter(
									eValueTestparameterID.RUN_SELECTED_LOGICAL_UNITS.ToString());
							if (testparameter_info != null && testparameter_info.GetType() == typeof(string))
							{
								autoSelectedLogicalUnits = GetIntegerList((string)testparameter_info, ' ', 0, 63, false);
								if (autoSelectedLogicalUnits != null && autoSelectedLogicalUnits.Count > 0)
									autoSelected = true;
							}

							for (int i = 0; i < m_global_102.numberShortAddresses; i++)
							{
								if (autoSelected)
									specific = mySequenceControl2.AutoUserInput_YesNo("Shall the tests be run for logical unit with index " + i.ToString() + " ?",
												autoSelectedLogicalUnits.Contains(i));
								else
									specific = mySequenceControl2.UserInput_YesNo("Shall the tests be run for logical unit with index " + i.ToString() + " ?");

								if (specific) // run test for this unit
									m_global_102.logicalUnit[i].runTests = true;
								else
									m_global_102.logicalUnit[i].runTests = false;
							}
						}
					}
					else // no choice
					{
						// With a single address there is nothing to choose, so unit 0 is always
						// tested.
						m_global_102.logicalUnit[0].runTests = true; // do the first (and only) logical unit ⇒ short address 0
					}
				}
			}

			// lamp source type
			m_global_102.lightSourceType = mySequenceControl2.UserInput_Text(
										"Enter the type of light source used for testing and its wattage (or setup in case there is no light source available).",
										eValueTestparameterID.LAMP_TYPE.ToString());


			// lamp capacitor delay
			m_global_102.outputCapDelay = Convert.ToInt32(Math.Round(mySequenceControl2.UserInput_Time(
									eTimeUnits.s, "Enter the time for the output capacitor to discharge so the lamp can be connected without damage, 0 if not present).",
									eValueTestparameterID.CAP_DISCHARGE_TIME.ToString())));

			bool init_part_passed;
			// When the run has failed, the operator may still accept it. Only a passed or accepted
			// run sets m_preamble_has_run_once_102 to true.
			if (! test_state.test_passed)
				init_part_passed = mySequenceControl2.UserInput_YesNo("Test failed - though accept current preamble run?");
			else
				init_part_passed = true;
			m_testparameters.m_preamble_has_run_once_102 = init_part_passed;
		}

		/// <summary>
		/// Assigns short addresses by the DALI random-address search and returns how many it
		/// assigned. Each found gear is briefly given short address 63, asked for its logical-unit
		/// index, and then given that index as its short address.
		/// </summary>
		private int AddressPreamble()
		{ // current testsequence specific
			bool finished = false;
			int numAssignedShortAddresses = 0;
			// assignedAddresses marks which indices have received an address, and highestAssigned
			// holds the largest one. Both feed the duplicate and gap checks.
			bool[] assignedAddresses = new bool[64];
			for (int i = 0; i < 64; i++)
				assignedAddresses[i] = false;
			int highestAssigned = -1;

			// delete short addresses, then initialise and randomise
			SendCommand(eDALICommand2.SET_DATA_TRANSFER_REGISTER_0, 0xFF);
			SendCommand(eDALICommand2.SET_SHORT_ADDRESS);
			// INITIALISE with 0 addresses every gear on the bus. RANDOMISE then gives each gear a
			// new 24-bit random address, which the search below narrows down.
			SendCommand(eDALICommand2.INITIALISE, 0);
			SendCommand(eDALICommand2.RANDOMISE);
			Wait(100);

			// loop through addresses
			while (!finished)
			{
				// set search address
				cGeneralSubTestsequences.SetSearchAddress(0xFFFFFF);

				// perform addressing
				SendCommand(eDALICommand2.COMPARE);

				// COMPARE at the top address 0xFFFFFF gets NO only when no gear is left in the
				// search. This is the only place that sets finished.
				if (EqualsNo(answer))
				{
					finished = true;
					// queried: all addresses => no ballast does exist.
					// do not assign any address
				}

				// Once 63 addresses are assigned, this block is skipped, leaving only the
				// re-initialise step and the next top-level COMPARE.
				if (!finished && (numAssignedShortAddresses) < 63)
				{
					// set search address MSB
					int searchAddress = 0xFFFFFF;
					// This is a bisection from bit 23 down. Each bit is cleared, and if COMPARE
					// then answers NO (no gear at or below that address), the bit is set again.
					// The result is the lowest random address still in the search; for example, a
					// single gear at 0x000005 ends with exactly bits 2 and 0 set.
					for (int i = 23; i >= 0; i--) // decrement interval bisection
					{
						int mask = 1 << i;
						searchAddress = searchAddress & ~mask;
						cGeneralSubTestsequences.SetSearchAddress(searchAddress);

						SendCommand(eDALICommand2.COMPARE);
						if (EqualsNo(answer))
						{
							searchAddress = searchAddress | mask;
						}
					}
					cGeneralSubTestsequences.SetSearchAddress(searchAddress);

					// comparison should have answered yes
					SendCommand(eDALICommand2.COMPARE);
					if (EqualsYes(answer))
					{
						// temporarily program short address 63 to query the index of the logical unit
						SendCommand(eDALICommand2.PROGRAM_SHORT_ADDRESS, 127);
						// The gear just given temporary short address 63, sent as (63 << 1) + 1 =
						// 127, is asked for its logical-unit index.
						int tempNumber = cGeneralSubTestsequences.GetIndexOfLogicalUnit(63);
						// An index of 63 or above is rejected, since 63 is the temporary address
						// and cannot also be kept as a real one.
						if (tempNumber < 63)
						{
							// A second gear reporting an index already used halts here instead of
							// receiving the same short address.
							if (assignedAddresses[tempNumber])
							{
								Halt("assignedAddresses[" + tempNumber.ToString() + "] == true?", "Yes", 1,
											"Unexpected duplicate index number found. Actual: " + tempNumber.ToString() + ".", "No");
							}
							else
							{
								// found short address !!!
								SendCommand(eDALICommand2.PROGRAM_SHORT_ADDRESS, (tempNumber << 1) + 1);
								// The gear now has a short address equal to its index; for
								// example, index 2 is sent as 5. WITHDRAW then removes it from
								// later COMPARE searches, so the next pass finds the next-lowest
								// random address.
								SendCommand(eDALICommand2.WITHDRAW);

								// update loop:
								numAssignedShortAddresses++;
								assignedAddresses[tempNumber] = true;
								if (tempNumber > highestAssigned) highestAssigned = tempNumber;
							}
						}
						else
						{
							Halt("address < 63?", "No", 2,
								"Unexpected high index number found in memory bank 0. Actual: " + tempNumber.ToString() + ". Expected: <63.", "Yes");
						}
					}
					else
					{
						Halt("answer == YES", "No", 3, "No unit found at last search address.", "Yes");
					}
				}
				// re-initialise for the next search
				SendCommand(eDALICommand2.INITIALISE, 0);
			}

			// TERMINATE ends the addressing state once the top-level COMPARE has answered NO.
			SendCommand(eDALICommand2.TERMINATE);

			// test for gaps
			if ((numAssignedShortAddresses - 1) != highestAssigned)
			{
				//log actual addresses assigned
				for (int i = 0; i < highestAssigned; i++)
				{
					// Assigned indices must run exactly from 0 to count-1. Indices 0, 1 and 3 give
					// count 3 and highest 3, so 2 != 3, and each index below 3 is reported before
					// the halt. With none assigned, -1 equals -1 and nothing is reported.
					if (assignedAddresses[i])
						Report("assignedAddresses[" + i.ToString() + "] == true?", "Yes", 1, "Address assigned: " + i.ToString() + ".", "");
					else
						Report("assignedAddresses[" + i.ToString() + "] == true?", "No", 2, "Address not assigned: " + i.ToString() + ".", "");
				}
				Halt("numAssignedShortAddresses -1 != highestAssigned?", "Yes", 4,
							"Unexpected gap in assigned short addresses detected.", "No");
			}

			// Returns the count of assigned addresses, not the highest index. TestThread checks
			// this count against the number of logical units.
			return numAssignedShortAddresses;
		}


	}
}
