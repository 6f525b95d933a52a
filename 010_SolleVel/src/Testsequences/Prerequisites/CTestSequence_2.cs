/*
 * Prepares a DALI bus and a single-logical-unit device under test before later tests run, and
 * records the results in the shared m_global_102 object. TestThread first loads default bus timing
 * and levels, then asks the user how the device is powered; these answers can replace the default
 * bus voltage and current. It copies the settings into the static cBasicTestsequenceParameters,
 * applies them to the bus power supply and transmitter, and checks that the device answers. It
 * then gives the device short address 0 and builds one logical-unit record per assigned address.
 * Finally it sets m_preamble_has_run_once_102, which says whether this run is accepted.
 */
using GeneralInterfaces;
using InterfacesEd2;
using SolleVel.General;
using ProbitConstants.DALI.Constants2;
using SupportLibrary.Safe;
using System;
using System.Collections.Generic;

namespace SolleVel.Testsequences.Prerequisites
{
    /// <summary>
    /// Preamble for single logical unit DUT
    /// </summary>
    public class cTestSequence_2 : aTestsequenceEd2
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="p"></param>
        /// <param name="parent"></param>
        /// <param name="overlying_node"></param>
        public cTestSequence_2(string p, cObjectTree parent, aTestsequence overlying_node)
        {
            // Registers the node under id "2". The four flags below leave power, DALI connection
            // and BPS off at start, because TestThread switches these on itself.
            CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 0, p, "2", "Simplified preamble for single logical unit DUT", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);
            power_on_at_start = false;
            dali_connected_at_start = false;
            bps_enable_at_start = false;
            test_is_preamble = true;
        }

        protected override object GetAdditionalInfo(bool this_is_preamble)
        {
            // The base class always gets true, whatever the caller passed, so this node always
            // reports itself as a preamble.
            this_is_preamble = true;
            return base.GetAdditionalInfo(this_is_preamble);
        }


        protected override void TestThread()
        {
            cGeneralSubTestsequences.current_test_sequence = this;  // prerequisite test needs to know which test sequence has called

            // Set to false first so that any early exit, such as the return after UnexpectedHalt,
            // leaves the preamble marked as not run.
            m_testparameters.m_preamble_has_run_once_102 = false;   // this value is overwriten by bps measurement test

            // These are defaults. For a device with its own bus power supply that is not
            // bus-powered, VbusHigh and Ibus are replaced further down from the user's entries.
            m_global_102.VbusHigh = 16;
            m_global_102.VbusLow = 0;
            m_global_102.Ibus = 250;
            m_global_102.fallTime = 3;
            m_global_102.riseTime = 3;
            m_global_102.halfBitTime = 417;
            m_global_102.doubleHalfBitTime = 833;
            m_global_102.settlingTime = 15;
            m_global_102.LightMeasurementDelay = 40;
            // 1 is set first so it stays the value if ConvertTo leaves the ref argument unchanged.
            m_global_102.PhysicalMin = 1;
            cSafe.ConvertTo(mySequenceControl2.GetTestparameter(eValueTestparameterID.PhysicalSelectorMin.ToString()), ref m_global_102.PhysicalMin);

            // user inputs
            m_global_102.busPowered = mySequenceControl2.UserInput_YesNo("Is DUT a bus-powered device?", eYesNoTestparameterID.DUT_is_bus_powered.ToString());   // AAS_004 (Q4) & Ed2:9.2.2
            // 2 mA is kept for a device that is not bus-powered. A bus-powered device takes the
            // user's figure instead, and an internal BPS without bus power changes it to 1.0.
            m_global_102.internalUsedCurrent = 2;   // AAS_005
            if (m_global_102.busPowered)
            {
                m_global_102.internalUsedCurrent = mySequenceControl2.UserInput_Current(eCurrentUnits.milliAmp, "Enter the current consumption shown on the label or stated in the literature", eValueTestparameterID.AdditionalBusCurrent.ToString());
            }
            m_global_102.internalBPS = mySequenceControl2.UserInput_YesNo("Has device a bus power supply unit integrated?", eYesNoTestparameterID.Internal_BPS.ToString());  // DAS_6-1.9-106
            // A ProbitLab cannot test a device with its own BPS. The return ends the thread before
            // any hardware is set up.
            if (m_global_102.internalBPS && (HardwareType == eHardwareType.ProbitLab))
            {
                UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes", "DUT's with internal BPS can not be tested with this test system", "No");
                return;
            }
            if (m_global_102.internalBPS)
            {
                // A bus-powered device that also reports an internal BPS is handled as having no
                // internal BPS, so the branch below is skipped and the user is told not to add any
                // supply.
                if (m_global_102.busPowered)
                {
                    m_global_102.internalBPS = false;
                    mySequenceControl2.UserInput_OK("This DUT shall not be connected to any external power supply for all tests");
                }
                else
                {
                    m_global_102.internalUsedCurrent = 1.0;         // used in: test 028 - Rapid power cycling
                    m_global_102.internalVoltage = mySequenceControl2.UserInput_Voltage(eVoltageUnits.Volt, "Enter the open circuit voltage of the internal bus power supply", eValueTestparameterID.InternalVoltage.ToString());
                    m_global_102.maxSupplyCurrent = mySequenceControl2.UserInput_Current(eCurrentUnits.milliAmp, "Enter the specified maximum current of the internal bus power supply, shown on the label or stated in the literature", eValueTestparameterID.InternalCurrent.ToString());
                    m_global_102.VbusHigh = m_global_102.internalVoltage;                           // adaption PreambleStoreResults from: test 001 - Technical characteristics of the transmitter
                    // The current limit of the test supply is reduced by the device's own supply
                    // current. For example, a maximum of 60 mA gives 250 − 60 = 190 mA.
                    m_global_102.Ibus = 250 - m_global_102.maxSupplyCurrent;                        // adaption PreambleStoreResults from: test 001 - Technical characteristics of the transmitter
                }
                // Math.Round without a mode rounds halves to even, so 2.5 s becomes 2 and 3.5 s
                // becomes 4.
                m_global_102.powerSupplyDepleteTime = Convert.ToInt32(Math.Round(mySequenceControl2.UserInput_Time(eTimeUnits.seconds, "How much time is needed to deplete the power supply (completely emptying the power supply)?", eValueTestparameterID.PowerSupplyDepleteTime.ToString()))); // DAS_6-1.9-110
                m_global_102.literatureShutDown = mySequenceControl2.UserInput_YesNo("Is a shutdown mechanism described in the literature?", eYesNoTestparameterID.LiteratureShutdown.ToString()); // DAS_6-1.9-113
            }
            m_global_102.NVMSaveTime = Math.Round(mySequenceControl2.UserInput_Time(eTimeUnits.seconds, "Enter the NVM save time required by DUT [0,30].", eValueTestparameterID.NVMSaveTime.ToString()), 3, MidpointRounding.AwayFromZero);    //CE_000
            // Rounded to three decimals, then clamped to [0, 30]. For example, 31.2345 becomes
            // 31.235 and then 30, and a negative entry becomes 0.
            m_global_102.NVMSaveTime = cBasicFunctions.Min(cBasicFunctions.Max(0, m_global_102.NVMSaveTime), 30);

            // The prompt shows VbusHigh and Ibus after any internal-BPS change, so the user sets
            // the same values that are sent to the hardware below.
            mySequenceControl2.UserInput_OK($"Set power supply such to have {m_global_102.VbusHigh} V bus high and {m_global_102.Ibus} mA and connect the DUT", eOKTestparameterID.Check.ToString());

            // These statics are read by the branch that switches on external power and by the
            // edition checks below, so they must be set before those run.
            cBasicTestsequenceParameters.m_bus_powered_device = m_global_102.busPowered;
            cBasicTestsequenceParameters.m_integrated_bps_device = m_global_102.internalBPS;
            cBasicTestsequenceParameters.m_standard_bps_voltage = m_global_102.VbusHigh;
            cBasicTestsequenceParameters.m_standard_bps_current_limit = m_global_102.Ibus;
            cBasicTestsequenceParameters.m_standard_low_voltage = m_global_102.VbusLow;
            cBasicTestsequenceParameters.m_standard_rise_time = (byte)m_global_102.riseTime;
            cBasicTestsequenceParameters.m_standard_fall_time = (byte)m_global_102.fallTime;
            // Both levels use the half-bit time: 417 fits in a ushort, and the 3 ms slopes fit in
            // a byte.
            cBasicTestsequenceParameters.m_standard_te_high = (ushort)m_global_102.halfBitTime;
            cBasicTestsequenceParameters.m_standard_te_low = (ushort)m_global_102.halfBitTime;

            // Automatic messages stay off during the setup actions and the wait that follows, and
            // are switched back on only after the wait.
            myMessageControl.SuppressAutoMessages(true);
            mySequenceControl2.DoAction("Apply: BPS voltage and current", eDoActions.SetBPSVoltageAndCurrent, new object[] { m_global_102.VbusHigh, m_global_102.Ibus });
            mySequenceControl2.DoAction("Apply: Enable BPS", eDoActions.EnableBPSSupply, new object[] { true });                                              // enable
            mySequenceControl2.DoAction("Apply: transmitter slopes", eDoActions.SetBPSSlopes, new object[] { m_global_102.riseTime, m_global_102.fallTime });         // Probit use own terms (rise, Bus high -> low) and (fall, Bus low -> high)
            mySequenceControl2.DoAction("Apply: transmitter pulse width", eDoActions.SetTransmitterHighLowTime, new object[] { m_global_102.halfBitTime, m_global_102.halfBitTime });    // "double value" is not used, so equal timing for both levels required
            mySequenceControl2.DoAction("Apply: transmitter low voltage", eDoActions.SetTransmitterLowVoltage, new object[] { m_global_102.VbusLow });                      // lowest difference voltage
            mySequenceControl2.DoAction("Connect: interface", eDoActions.SetInterfaceConnection, new object[] { true });
            // Only a device that is not bus-powered gets external power. A bus-powered device
            // draws from the bus supply set above.
            if (!cBasicTestsequenceParameters.m_bus_powered_device)
            {
                mySequenceControl2.DoAction("Switch_on: external power", eDoActions.EnableExternalPowerSupply, new object[] { true });
            }
            WaitHidden(2000);
            myMessageControl.SuppressAutoMessages(false);

            // evaluation DUT found
            SendCommand(eDALICommand2.QUERY_CONTROL_GEAR_PRESENT, null, new cAddressInformation2(eDeviceAddressType.Broadcast, null));
            // A NO answer means no device was found. A violation counts as an error only from
            // edition 2 on, and any answer other than YES, NO or violation is also an error.
            if (EqualsNo(answer))
            {
                Error("answer == NO?", "Yes", 1, "DUT not found", "No");
            }
            else if (EqualsViolation(answer))
            {
                if (cBasicTestsequenceParameters.m_used_edition >= 2)
                {
                    Error("answer == violation?", "Yes", 1, "DUT not answered properly", "No");
                }
            }
            else if (!EqualsYes(answer))
            {
                Error("(answer != YES) AND (answer != NO) AND (answer != violation)?", "Yes", 1, "DUT not answered properly", "No");
            }

            m_global_102.safeLampConnection = mySequenceControl2.UserInput_YesNo("Is it allowed to disconnect lamp from control gear while lamp is on?", eYesNoTestparameterID.SafeLampConnectionDisconnection.ToString());   // DAS_6-1.9-112
            m_global_102.startupTimeLimit = Convert.ToInt32(Math.Round(mySequenceControl2.UserInput_Time(eTimeUnits.seconds, "Enter the default startup time limit (please enter the maximum for all lamps), 3 s minimum.", eValueTestparameterID.StartupTimeLimit.ToString()), MidpointRounding.AwayFromZero));   // Test Spec 013/DAS_6-1.A.3.1.2/013-1
            // The value is rounded to whole seconds with halves away from zero, then raised to at
            // least 3. For example, 2.5 becomes 3 and then stays 3, and 1 becomes 3.
            m_global_102.startupTimeLimit = cBasicFunctions.Max(3, m_global_102.startupTimeLimit);  // 3 s minimum; see "Test Spec session 2024-04-12 example 2: Measurement of startup time"
            m_global_102.dcExternalPowerSupply = mySequenceControl2.UserInput_YesNo("Is d.c. supported and provided as external power supply?", eYesNoTestparameterID.DC_supported_and_used_as_ext_supply.ToString());   // DAS_6-1.9-114

            // address preamble
            byte numberOfLogicalUnits = 0x01;   // Test for single LU fixture
            if (numberOfLogicalUnits == 64)
            {
                Halt("numberOfLogicalUnits == 64?", "Yes", 2, "Bus unit has 64 logical units. Short address 63 is used for testing, therefore testing of this device is aborted.", "No");
            }
            else
            {
                // The device gets short address 0. The value returned is used as the number of
                // assigned addresses.
                m_global_102.numberShortAddresses = AddressPreamble(0x00);
                if (m_global_102.numberShortAddresses == 0x00)
                {
                    Halt("GLOBAL_numberShortAddresses == 0?", "Yes", 3, "No units found.", "No");    // device not answering or DUT set to 64 ID numbers
                }
                else if (m_global_102.numberShortAddresses >= 64)
                {
                    Halt("GLOBAL_numberShortAddresses >= 64?", "Yes", 4, "Too many units found.", "No");
                }
                else
                {
                    // For editions before 2, the found count becomes the expected count, so the
                    // mismatch check below compares it with itself. From edition 2 on, it is
                    // compared with the fixed 1.
                    if (cBasicTestsequenceParameters.m_used_edition < 2)
                    {
                        numberOfLogicalUnits = (byte)m_global_102.numberShortAddresses;        // number of found LUs is used for testing in the Ed1.1
                        if (numberOfLogicalUnits == 64)
                        {
                            Halt("numberOfLogicalUnits == 64?", "Yes", 2, "Bus unit has 64 logical units. Short address 63 is used for testing, therefore testing of this device is aborted.", "No");
                        }
                    }
                    if (m_global_102.numberShortAddresses != numberOfLogicalUnits)
                    {
                        Error("GLOBAL_numberShortAddresses != numberOfLogicalUnits?", "Yes", 1, "Number assigned short addresses differs from number of logical units available in the bus unit. Expected: " + numberOfLogicalUnits.ToString() + ". Actual: " + m_global_102.numberShortAddresses.ToString() + ".", "No");
                    }

                    // The list is cleared before rebuilding, so running the preamble again does
                    // not add duplicate units. Each index from 0 up to numberShortAddresses − 1
                    // becomes a unit.
                    cGlobal.m_global_102.logicalUnit.Clear();
                    for (int current_test_sequence = 0; current_test_sequence < m_global_102.numberShortAddresses; current_test_sequence++)
                    {
                        m_global_102.logicalUnit.Add(new cGlobalEd2_102.cLogicalUnit(current_test_sequence));
                        m_global_102.logicalUnit[current_test_sequence].runTests = true;
                        // The edition decides which helper reads the device types. The extended
                        // version numbers are then queried for exactly those types. Each unit
                        // starts with three light-source entries of −1.
                        if (cBasicTestsequenceParameters.m_used_edition >= 2)
                        {
                            m_global_102.logicalUnit[current_test_sequence].deviceType.AddRange(cGeneralSubTestsequences.GetSupportedDeviceTypes(current_test_sequence));
                            m_global_102.logicalUnit[current_test_sequence].extendedVersionNumber.AddRange(cGeneralSubTestsequences.GetExtendedVersionNumber(current_test_sequence, m_global_102.logicalUnit[current_test_sequence].deviceType.ToArray()));
                            m_global_102.logicalUnit[current_test_sequence].lightSource.AddRange(new int[] { -1, -1, -1 });
                        }
                        else
                        {
                            m_global_102.logicalUnit[current_test_sequence].deviceType.AddRange(cGeneralSubTestsequences.GetSupportedDeviceTypes_Ed1(current_test_sequence));
                            m_global_102.logicalUnit[current_test_sequence].extendedVersionNumber.AddRange(cGeneralSubTestsequences.GetExtendedVersionNumber(current_test_sequence, m_global_102.logicalUnit[current_test_sequence].deviceType.ToArray()));
                            m_global_102.logicalUnit[current_test_sequence].lightSource.AddRange(new int[] { -1, -1, -1 });
                        }
                    }
                    // Later tests start with the first logical unit.
                    m_global_102.currentUnderTestLogicalUnit = 0;
                }
            }

            // remaining user inputs - to be done in preamble such that these questions are asked even if skipping single tests since subsequent tests may rely on them
            m_global_102.lightSourceType = mySequenceControl2.UserInput_Text("Enter the type of light source used for testing and its wattage (or setup in case there is no light source available).", eValueTestparameterID.AnyLightSource.ToString());     // DAS_6-1.A.11.3/ DAS_6-1.A.13.4
            m_global_102.outputCapDelay = Convert.ToInt32(Math.Round(mySequenceControl2.UserInput_Time(eTimeUnits.seconds, "Enter the time for the output capacitor to discharge so the lamp can be connected without damage, 0 if not present).", eValueTestparameterID.LampOutputCapDelay.ToString())));  //DAS_6-1.A.9.1.3

            bool value = false;
            // A passing run is accepted automatically. A failed run is accepted only if the user
            // answers yes.
            if (!test_state.test_passed)
            { value = mySequenceControl2.UserInput_YesNo("Test failed - though accept current preamble run?"); }
            else
            { value = true; }
            m_testparameters.m_preamble_has_run_once_102 = value;
        }

        /// <summary>
        /// Sends (short_address_number &lt;&lt; 1) + 1 to DTR0 and then SET_SHORT_ADDRESS, which
        /// stores that byte as the device's short address. Address 0 gives 1, and address 5 gives
        /// 11 (0x0B). The method returns 1 on every call.
        /// </summary>
        private int AddressPreamble(byte short_address_number)
        {
            SendCommand(eDALICommand2.DTR0, ((short_address_number << 1) + 1));
            SendCommand(eDALICommand2.SET_SHORT_ADDRESS);
            return 1;
        }
    }
}
