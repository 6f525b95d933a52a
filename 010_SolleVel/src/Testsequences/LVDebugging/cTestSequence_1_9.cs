/*
 * Interactive preamble that collects the DUT's power, timing and lamp details into the shared
 * m_global_102 object. It configures the bus hardware from those details, checks that a device
 * answers, assigns short addresses and decides which logical units later tests use. The
 * constructor marks the sequence as a preamble that starts with power, DALI and BPS off.
 * TestThread copies the collected values into cBasicTestsequenceParameters before the DoAction
 * calls that apply them, and calls AddressPreamble for the random address search. Whether the
 * preamble counts as done is written to m_preamble_has_run_once_102 only on the last line of
 * TestThread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using InterfacesEd2;
using ProbitConstants.DALI.Constants2;
using GeneralInterfaces;
using SolleVel.General;
using SolleVel.Support;
using SolleVel.Testsequences.Prerequisites;
using SupportLibrary.Safe;


/// <summary>
/// Class for Test 1.9 - 1.9 - preamble showing voltage measurement
/// </summary>
namespace SolleVel.Testsequences.LVDebugging
{
	public class cTestSequence_1_9 : aTestsequenceEd2
	{
		public cTestSequence_1_9(string p, cObjectTree parent, aTestsequence overlying_node)
		{
			CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 0, p, "1.9", "preamble showing voltage measurement", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);
			power_on_at_start = false;
			dali_connected_at_start = false;
			bps_enable_at_start = false;

			test_is_preamble = true;
		}

		/// <summary>
		/// Whatever the caller passes, the base class always receives true, so this sequence is
		/// always reported as a preamble.
		/// </summary>
		protected override object GetAdditionalInfo(bool this_is_preamble)
		{
			this_is_preamble = true;
			return base.GetAdditionalInfo(this_is_preamble);
		}

		protected override void TestThread()
		{
            Prerequisites.cGeneralSubTestsequences.current_test_sequence = this;
			// Cleared first so that a run which returns early leaves the flag false; it is set
			// again only at the end of TestThread.
			m_testparameters.m_preamble_has_run_once_102= false;

			var numberShortAddresses = 0;
			int numberOfLogicalUnits;
			// Standard bus settings, kept unless the answers below change them; VbusHigh and Ibus
			// are replaced for a non-bus-powered DUT with an integrated bus power supply.
			m_global_102.VbusHigh = 16.0d;
			m_global_102.VbusLow = 0.0;
			m_global_102.Ibus = 250.0;
			m_global_102.fallTime = 3;
			m_global_102.riseTime = 3;
			m_global_102.halfBitTime = 417;
			m_global_102.doubleHalfBitTime = 833;
			m_global_102.settlingTime = 15.0d;
			m_global_102.LightMeasurementDelay = csStandardTimeLimits_9._1ms * 40.0d;
			// The default of 1 is stored before the test parameter is converted into PhysicalMin
			// through the ref argument.
			m_global_102.PhysicalMin = 1;
			cSafe.ConvertTo<Int32>(mySequenceControl2.GetTestparameter(eValueTestparameterID._PhysicalLowerVoltageToUse_102_16.ToString()), ref m_global_102.PhysicalMin);

			// ask for bus power
			m_global_102.busPowered = mySequenceControl2.UserInput_YesNo("Is DUT a bus-powered device?", eYesNoTestparameterID._IsDUTBusPowered_102_9.ToString());

			// ask for bus power limitation
			m_global_102.internalUsedCurrent = 2;
			// Only a bus-powered DUT is asked for its current; otherwise the default of 2 stays,
			// unless the integrated-BPS branch sets it to 1.
			if (m_global_102.busPowered)
			{
				m_global_102.internalUsedCurrent = mySequenceControl2.UserInput_Current(eCurrentUnits.mA, "Enter the current consumption shown on the label or stated in the literature", eValueTestparameterID._Currentconsumption_102_9.ToString());
			}
			// ask for internal bps
			m_global_102.internalBPS = mySequenceControl2.UserInput_YesNo("Has device a bus power supply unit integrated?", eYesNoTestparameterID._IntegratedBPSAvailable_102_9.ToString());
			if (m_global_102.internalBPS && (HardwareType == eHardwareType.Probit))
			{
				// This return comes before m_preamble_has_run_once_102 is set, so the flag stays
				// false.
				this.UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes", "DUT's with internal BPS can not be tested with this test system");
				return;
			}
			// if DUT has internal bps
			if (m_global_102.internalBPS)
			{
				// A DUT that is both bus powered and has an integrated BPS is treated as having
				// none: internalBPS is cleared, so m_integrated_bps_device later receives false.
				if (m_global_102.busPowered)
				{
					m_global_102.internalBPS = false;
					mySequenceControl2.UserInput_OK("This DUT shall not be connected to any external power supply for all tests");
				}
				else
				{
					m_global_102.internalUsedCurrent = 1;
					m_global_102.internalVoltage = mySequenceControl2.UserInput_Voltage(eVoltageUnits.V, "Enter the open circuit voltage of the internal bus power supply", eValueTestparameterID._bpsOC_voltage_102_9.ToString());
					m_global_102.maxSupplyCurrent = mySequenceControl2.UserInput_Current(eCurrentUnits.mA, "Enter the specified maximum current of the internal bus power supply, shown on the label or stated in the literature", eValueTestparameterID._bpsCsMaxCurrent_102_9.ToString());
					m_global_102.VbusHigh = m_global_102.internalVoltage;
					// The bench supply's current limit is reduced by the internal supply's
					// maximum, e.g. 60 mA entered gives 250 - 60 = 190 mA.
					m_global_102.Ibus = 250 - m_global_102.maxSupplyCurrent;
				}
				// Still asked in the bus-powered case whose internalBPS flag was just cleared.
				// Math.Round without a mode sends halves to the even integer, so 2.5 s becomes 2.
				m_global_102.powerSupplyDepleteTime = Convert.ToInt32(Math.Round(mySequenceControl2.UserInput_Time(eTimeUnits.s, "How much time is needed to deplete the power supply (completely emptying the power supply)?", eValueTestparameterID._bpsDepleteTime_102_9.ToString())));
				
				m_global_102.literatureShutDown = mySequenceControl2.UserInput_YesNo("Is a shutdown mechanism described in the literature?", eYesNoTestparameterID.preamble_sequence_9_testsequence_v1_0_bps_shut_down_is_described_in_the_literature.ToString());

			}

			// ask for NVM save time -> GUI
			m_global_102.NVMSaveTime = Math.Round(mySequenceControl2.UserInput_Time(eTimeUnits.s, "Enter the NVM save time required by DUT [0,30].", eValueTestparameterID._NVMSaveTime_102_9.ToString()), 3, System.MidpointRounding.AwayFromZero);
			// limit NVM save time to [0, 30] seconds
			m_global_102.NVMSaveTime = cBasicFunctions.Min(cBasicFunctions.Max(0, m_global_102.NVMSaveTime), 30);

			////////////////////////bus power

			// inform user to connect DUT and supply
			mySequenceControl2.UserInput_OK("Set power supply such to have " + m_global_102.VbusHigh + " V bus high and " + m_global_102.Ibus + " mA and connect the DUT", eOKTestparameterID.preamble_sequence_1_9_testsequence_v1_0_bps_with_labeled_characteristics.ToString());

			// The collected values are copied into the shared parameters before the Apply actions
			// below, which are given arrays of null elements rather than the values themselves.
			cBasicTestsequenceParameters.m_bus_powered_device = m_global_102.busPowered;
			cBasicTestsequenceParameters.m_integrated_bps_device = m_global_102.internalBPS;
			cBasicTestsequenceParameters.m_standard_bps_voltage = m_global_102.VbusHigh;
			cBasicTestsequenceParameters.m_standard_bps_current_limit = m_global_102.Ibus;
			cBasicTestsequenceParameters.m_standard_low_voltage = m_global_102.VbusLow;
			// Narrowing casts: riseTime and fallTime go to byte and halfBitTime to UInt16. The
			// same half-bit time of 417 is used for both te_high and te_low, and doubleHalfBitTime
			// is not copied.
			cBasicTestsequenceParameters.m_standard_rise_time = (byte)m_global_102.riseTime;
			cBasicTestsequenceParameters.m_standard_fall_time = (byte)m_global_102.fallTime;
			cBasicTestsequenceParameters.m_standard_te_high = (UInt16)m_global_102.halfBitTime;
			cBasicTestsequenceParameters.m_standard_te_low = (UInt16)m_global_102.halfBitTime;


			// voltage reference measurement
			cAutomatedVoltageMeasurement.VoltageReferenceMeasurementAtLowCurrent(this, m_global_102.internalUsedCurrent + 6, false);


			// Order kept here: supply settings, BPS enable, transmitter slopes, pulse width and
			// low voltage, and only then is the interface connected.
			mySequenceControl2.DoAction("Apply: BPS voltage and current", eDoActions.AC_Apply_BPS_Voltage_And_Current, new object[2]);
			mySequenceControl2.DoAction("Apply: Enable BPS", eDoActions.AC_Enable_BPS, new object[] { true });
			mySequenceControl2.DoAction("Apply: transmitter slopes", eDoActions.AC_Apply_Transmitter_Slopes, new object[2]);
			mySequenceControl2.DoAction("Apply: transmitter pulse width", eDoActions.AC_Apply_Transmitter_Pulse_Width, new object[2]);
			mySequenceControl2.DoAction("Apply: transmitter low voltage", eDoActions.AC_Apply_Transmitter_Low_Voltage, new object[1]);

			// connect interface
			mySequenceControl2.DoAction("Connect: interface", eDoActions.AC_Connect_Interface, new object[] { true });

			// switch_on externab power
			if (!(cBasicTestsequenceParameters.m_bus_powered_device))
			{
				// Only a DUT that is not bus powered gets its external supply switched on; a
				// bus-powered one is fed from the BPS enabled above.
				mySequenceControl2.DoAction("Switch_on: external power", eDoActions.AC_Switch_DUT_Supply, new object[] { true });
			}

			// Give it some moments after enabling DALI Bus
			WaitHidden(2000);


			////////////////////////bus power end

			SendCommand(eDALICommand2.DT6_Command_145_QUERY_DEVICE_TYPE, ai: new cAddressInformation2(eDeviceAddressType.BroadCast));
			// The broadcast query must be answered. NO halts. A violation halts only for edition
			// 2.0 or later and is accepted on earlier editions. Any other answer that is not YES
			// halts.
			if (EqualsNo(answer))
			{
				Halt("answer == NO?", "Yes", 1, "DUT not found", "No");
			}
			else if (EqualsViolation(answer))
			{
				if (cBasicTestsequenceParameters.m_used_edition >= 2.0d)
				{
					Halt("answer == violation?", "Yes", 1, "DUT not answered properly", "No");
				}
			}
			else if (!EqualsYes(answer))
			{
				Halt("(answer != YES) AND (answer != NO) AND (answer != violation)?", "Yes", 1, "DUT not answered properly", "No");
			}

			// inform user to ask lamp vendor
			m_global_102.safeLampConnection = mySequenceControl2.UserInput_YesNo("Is it allowed to disconnect lamp from control gear while lamp is on?", eYesNoTestparameterID._SafeConnectionBetweenLampAndControlGear_102_9.ToString());

			// ask for startup timelimit -> GUI
			m_global_102.startupTimeLimit = Convert.ToInt32(Math.Round(mySequenceControl2.UserInput_Time(eTimeUnits.s, "Enter the default startup time limit (please enter the maximum for all lamps), 3 s minimum.", eValueTestparameterID._PowerOnLevelTimingParameter_102_9.ToString()), System.MidpointRounding.AwayFromZero));
			// Raised to at least 3 s after rounding halves away from zero, e.g. 2.5 becomes 3 and
			// 1 becomes 3.
			m_global_102.startupTimeLimit = cBasicFunctions.Max(3, m_global_102.startupTimeLimit);

			// ask for d.c. support
			m_global_102.dcExternalPowerSupply = mySequenceControl2.UserInput_YesNo("Is d.c. supported and provided as external power supply?", eYesNoTestparameterID._DCSupport_102_9.ToString());


			int? dtr0_value = 0;
			if (cBasicTestsequenceParameters.m_used_edition >= 2.0d)
			{
				SendCommand(eDALICommand2.DT6__Command_163_DTR0, dtr0_value);
				SendCommand(eDALICommand2.DT6_Command_35_ENABLE_DEVICE_TYPE_X, ai: new cAddressInformation2(eDeviceAddressType.BroadCast));

			}
			
			// There has to be at least one address for testing
			// Find out how many logical units the
			// DUT contains.


			numberOfLogicalUnits = 1;
			// Edition 1 devices keep the count of 1 here and take their real count from the number
			// of assigned short addresses further down.
			if (cBasicTestsequenceParameters.m_used_edition >= 2.0d)
			{
				numberOfLogicalUnits = Prerequisites.cGeneralSubTestsequences.GetNumberOfLogicalUnits();
			}
			// 64 units would leave no free address, because AddressPreamble parks each found unit
			// at short address 63 while reading its index.
			if (numberOfLogicalUnits == 64)
			{
				Halt("numberOfLogicalUnits == 64?", "Yes", 2, "Bus unit has 64 logical units. Short address 63 is used for testing, therefore testing of this device is aborted.", "No");
			}
			else
			{
				// Search for logical units (devices)
				// First do the address allocation (assigning
				// short addresses)
				numberShortAddresses = AddressPreamble();

				// The count returned by AddressPreamble is stored globally and bounds the
				// logicalUnit list built below.
				m_global_102.numberShortAddresses = numberShortAddresses;
				if (m_global_102.numberShortAddresses == 0)
				{
					Halt("GLOBAL_numberShortAddresses == 0?", "Yes", 3, "No units found.", "No");
				}
				else if (m_global_102.numberShortAddresses >= 64)
				{
					Halt("GLOBAL_numberShortAddresses >= 64?", "Yes", 4, "Too many units found.", "No");
				}
				else
				{
					if (cBasicTestsequenceParameters.m_used_edition < 2.0d)
					{
						numberOfLogicalUnits = m_global_102.numberShortAddresses;
						if (numberOfLogicalUnits == 64)
						{
							Halt("numberOfLogicalUnits == 64?", "Yes", 2, "Bus unit has 64 logical units. Short address 63 is used for testing, therefore testing of this device is aborted.", "No");
						}
					}
					// A mismatch is recorded with Error, not Halt, and the units found are still
					// set up below.
					if (m_global_102.numberShortAddresses != numberOfLogicalUnits)
					{
						Error("GLOBAL_numberShortAddresses != numberOfLogicalUnits?", "Yes", 1, "Number assigned short addresses differs from number of logical units available in the bus unit. Expected: " + numberOfLogicalUnits + ". Actual: " + m_global_102.numberShortAddresses + ".", "No");
					}


					// The list is rebuilt from scratch, and index i is used as each unit's short
					// address. This holds because AddressPreamble programs short address = index
					// and halts unless the indices are exactly 0 to count - 1.
					m_global_102.logicalUnit.Clear();
					for (int i = 0; i < m_global_102.numberShortAddresses; i++)
					{
						m_global_102.logicalUnit.Add(new cGlobalEd2_102.cLogicalUnit(i));
						if (cBasicTestsequenceParameters.m_used_edition >= 2.0d)
						{
							m_global_102.logicalUnit[i].deviceType.AddRange(Prerequisites.cGeneralSubTestsequences.GetSupportedDeviceTypes(i));
							m_global_102.logicalUnit[i].extendedVersionNumber.AddRange(Prerequisites.cGeneralSubTestsequences.GetExtendedVersionNumber(i, m_global_102.logicalUnit[i].deviceType.ToArray()));
							m_global_102.logicalUnit[i].lightSource.AddRange(Prerequisites.cGeneralSubTestsequences.GetSupportedLightSources(i));



						}
						else
						{
							m_global_102.logicalUnit[i].deviceType.AddRange(Prerequisites.cGeneralSubTestsequences.GetSupportedDeviceTypes_Ed1(i));
							m_global_102.logicalUnit[i].extendedVersionNumber.AddRange(Prerequisites.cGeneralSubTestsequences.GetExtendedVersionNumber(i, m_global_102.logicalUnit[i].deviceType.ToArray()));
							// Edition 1 has no light source query, so three -1 entries are stored
							// in its place.
							m_global_102.logicalUnit[i].lightSource.AddRange(new int[] { -1, -1, -1 });

						}
					}
					m_global_102.currentUnderTestLogicalUnit = 0;
					// With a single unit no question is asked and index 0 is selected.
					if (m_global_102.numberShortAddresses != 1)
					{
						bool tempBool = mySequenceControl2.UserInput_YesNo("Shall the tests be run for all logical units?", eYesNoTestparameterID._TestAllLogicalUnits.ToString());
						if (tempBool)
						{
							for (int i = 0; i < m_global_102.numberShortAddresses; i++)
							{
								m_global_102.logicalUnit[i].runTests = true;
							}
						}
						else
						{
							// When the user declines testing all units, each unit is asked about
							// in turn. A string test parameter of space-separated indices from 0
							// to 63 can pre-answer these questions.
							bool autoFillEnabled = false;
							List<int> actualLogicalUnits = null;

							// Get 'logical units to use' test parameter
							object tempObject = mySequenceControl2.GetTestparameter(eValueTestparameterID._AllLogicalDevicesToTest.ToString());

							if (tempObject != null)
							{

								if (tempObject.GetType() == typeof(string))
								{

									// Get the list of indexes from the string
									actualLogicalUnits = GetIntegerList((string)tempObject, ' ', 0, 63, false);

									// If there are some indexes, activate the auto fill
									if ((actualLogicalUnits != null) && (actualLogicalUnits.Count > 0))
									{
										// Auto fill is used only if the parameter is a string that
										// yields at least one index; otherwise every unit is asked
										// manually.
										autoFillEnabled = true;
									}
								}

							}

							// With auto fill, the suggested answer is whether the list contains i:
							// for "0 2" and three units, units 0 and 2 get yes and unit 1 gets no.
							for (int i = 0; i < m_global_102.numberShortAddresses; i++)
                            {
								// Automatic completion of user input

								if (autoFillEnabled == true)
								{
									// Yes, auto fill is on
									tempBool = mySequenceControl2.AutoUserInput_YesNo("Shall the tests be run for logical unit with index " + i + " ?", actualLogicalUnits.Contains(i));
								}
								else
								{
									// No, auto fill is off
									tempBool = mySequenceControl2.UserInput_YesNo("Shall the tests be run for logical unit with index " + i + " ?");
								}

								if (tempBool)
								{
									m_global_102.logicalUnit[i].runTests = true;
								}
								else
								{
									m_global_102.logicalUnit[i].runTests = false;
								}
							}
						}
					}
					else
					{
						m_global_102.logicalUnit[0].runTests = true;
					}
				}
			}

			// ask for used light source
			m_global_102.lightSourceType = mySequenceControl2.UserInput_Text("Enter the type of light source used for testing and its wattage (or setup in case there is no light source available).", eValueTestparameterID._LightSourceType_102_7.ToString());


			// ask for output capacitor + delay
			m_global_102.outputCapDelay = Convert.ToInt32(Math.Round(mySequenceControl2.UserInput_Time(eTimeUnits.s, "Enter the time for the output capacitor to discharge so the lamp can be connected without damage, 0 if not present).", eValueTestparameterID._DelayCapacitor_102_9.ToString())));

			// Counted as run once if the test passed, or in developer mode whatever the result.
			m_testparameters.m_preamble_has_run_once_102 = (test_state.test_passed
				|| mySequenceControl2.IsDeveloperMode());
		}

		/// <summary>
		/// Assigns short addresses by the DALI random address search and returns how many were
		/// assigned. Each found unit is first given short address 63 so its logical unit index can
		/// be read through that address. It is then reprogrammed to the short address equal to that
		/// index and withdrawn from the search.
		/// </summary>
		private int AddressPreamble()
		{

			bool finished = false;
			int numAssignedShortAddresses = 0;
			bool[] assignedAddresses = new bool[64];
			for (int i = 0; i < 64; i++)
			{
				assignedAddresses[i] = false;
			}
			// Starting at -1 lets a run with no units pass the final gap check, since 0 - 1 == -1.
			int highestAssigned = -1;

			//Delete the short addresses of all bus units
			SendCommand(eDALICommand2.DT6__Command_163_DTR0, 255);
			SendCommand(eDALICommand2.DT6_Command_128_SET_SHORT_ADDRESS);

			//Tell all addressable bus units to initialise
			SendCommand(eDALICommand2.DT6__Command_165_INITIALISE, 0);
			//Randomise the search addresses of all addressable bus units
			SendCommand(eDALICommand2.DT6__Command_167_RANDOMISE);
			Wait(100);

			do
			{
				//Set the search address to three bytes of all 1s which is the
				//highest value to search below
				Prerequisites.cGeneralSubTestsequences.SetSearchAddress(0xFFFFFF);
				// A NO at the highest search address means no unit is left in the search, and this
				// is the only place the loop is told to end.
				SendCommand(eDALICommand2.DT6__Command_169_COMPARE);
				if (EqualsNo(answer))
				{
					//Terminate binary search loop because there are no more units
					finished = true;
				}
				// At most 63 units are searched for, since short address 63 is kept as the
				// temporary address.
				if (!finished && numAssignedShortAddresses < 63)
				{
					//Do a binary search as outlined in appendix A in part 103 to
					//find the unit with the lowest 24bit address
					int val = 0xFFFFFF;
					// Bits are cleared from the top, and a NO means no unit has a random address
					// at or below val, so the bit is restored. Example with lowest address
					// 0x000005: clearing bits 23 to 3 keeps YES and gives 0x000007. Bit 2 gives
					// 0x000003 and NO, so val returns to 0x000007. Bit 1 gives 0x000005 and YES,
					// and bit 0 gives 0x000004 and NO, ending at 0x000005.
					for (int i = 23; i >= 0; i--)
					{
						int k = 1 << i;
						val = val & ~k;

						Prerequisites.cGeneralSubTestsequences.SetSearchAddress(val);
						SendCommand(eDALICommand2.DT6__Command_169_COMPARE);
						if (EqualsNo(answer))
						{
							//Sets bit i of val if the answer was a no
							val = val | k;
						}

					}

					// A final COMPARE at the result must answer YES, or the search halts below.
					Prerequisites.cGeneralSubTestsequences.SetSearchAddress(val);
					SendCommand(eDALICommand2.DT6__Command_169_COMPARE);
					if (EqualsYes(answer))
					{
						//Found a device so program the short address
						//Select short address 63 for addressing
						SendCommand(eDALICommand2.DT6__Command_183_PROGRAM_SHORT_ADDRESS, 127);
						//Get logical unit to allocate
						int index = Prerequisites.cGeneralSubTestsequences.GetIndexOfLogicalUnit(63);
						// The 127 sent above is (63 << 1) | 1, the command form of short address
						// 63, so indices of 63 or more would clash with it and halt.
						if (index < 63)
						{
							if (assignedAddresses[index])
							{
								Halt("assignedAddresses[" + index + "] == true?", "Yes", 1, "Unexpected duplicate index number found. Actual: " + index + ".", "No");
							}
							else
							{
								//Address this unit using the 8bit short address
								SendCommand(eDALICommand2.DT6__Command_183_PROGRAM_SHORT_ADDRESS, (index << 1) | 1);
								//Withdraw this unit from the search
								SendCommand(eDALICommand2.DT6__Command_171_WITHDRAW);

								// The short address sent above is the command form of the index,
								// e.g. index 4 gives (4 << 1) | 1 = 9.
								numAssignedShortAddresses += 1;
								assignedAddresses[index] = true;
								if (index > highestAssigned)
								{
									highestAssigned = index;
								}
							}

						}
						else
						{
							Halt("address < 63?", "No", 2, "Unexpected high index number found in memory bank 0. Actual: " + index + ". Expected: <63.", "Yes");
						}
					}
					else
					{
						Halt("answer == YES", "No", 3, "No unit found at last search address.", "Yes");
					}

				}


				//Initialise all bus units again
				SendCommand(eDALICommand2.DT6__Command_165_INITIALISE, 0);


			} while (!finished);

			//Terminate address allocation
			SendCommand(eDALICommand2.DT6__Command_161_TERMINATE);

			// Distinct indices with count n and highest n - 1 can only be 0 to n - 1. For indices
			// 0, 1 and 3 the check compares 3 - 1 = 2 with 3, so each index below the highest is
			// reported and the run halts.
			if (numAssignedShortAddresses - 1 != highestAssigned)
			{
				//There is an inconsistency in the short address allocation
				for (int i = 0; i < highestAssigned; i++)
				{
					if (assignedAddresses[i])
					{


						Report("assignedAddresses[" + i + "] == true?", "Yes", 1, "Address assigned: " + i + ".");


					}
					else
					{
						Report("assignedAddresses[" + i + "] == true?", "No", 2, "Address not assigned: " + i + ".");
					}
				}
				Halt("numAssignedShortAddresses -1 != highestAssigned?", "Yes", 4, "Unexpected gap in assigned short addresses detected.", "No");
			}
			return numAssignedShortAddresses;
		}


	}


}
