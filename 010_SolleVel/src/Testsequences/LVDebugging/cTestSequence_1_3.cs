/*
 * Repeatedly dips the bus voltage to 0 V and back to 16 V inside a queued macro, then sends
 * TERMINATE_FORCE_ENABLE_ANS in four timing relations to that dip: a single frame, a 540 ms
 * command loop, a built session, and a session sent after the macro. The inner counter sets a
 * delay from 0 to 1225 in steps of 25, and the outer loop repeats that sweep 1000 times. DUTs with
 * internal BPS on ProbitLab hardware are rejected first.
 */
using GeneralInterfaces;
using ProbitConstants.DALI.Constants2;
using SupportLibrary.Time;
using ProbitConstants.Probit.Defines;
using InterfacesEd2;

namespace SolleVel.Testsequences.LVDebugging
{
    /// <summary>
    /// Class: cTestSequence_1_3 is automatically created by testsuite.
    /// </summary>
    public class cTestSequence_1_3 : aTestsequenceEd2
    {
        public cTestSequence_1_3(string p, cObjectTree parent, aTestsequence overlying_node)
        {
            base.CreateTestEd2_102(General.cDLLInformation.m_dll_info.GetDLLName(), General.cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 0,
                p,
            "1.3",
                "Automated BPS interruption macro test",
                parent,
                cTestparameters.m_testparameters,
                cGlobal.m_global_102);
        }

        protected override void TestThread()
        {
            // Set specific test information
            // Use this to initialize e.g. communication etc.
            cGeneralSubTestsequences.current_test_sequence = this;

            // The halt plus return ends the test before any macro is set up, so no voltage change
            // is applied for this combination.
            if (m_global_102.internalBPS && (HardwareType == eHardwareType.ProbitLab))
            {
                UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes", "DUT's with internal BPS can not be tested with this test system", "No");
                return;
            }
            // 1000 outer passes times 50 inner steps is 50,000 iterations, each running four
            // scenarios that end in Wait(1000).
            for (int outer = 0; outer < 1000; outer++)
            {
                for (uint inner = 0; inner < 50; inner++)
                {
                    // With delta 25, inner = 49 gives 49 * 25 = 1225. In C# a uint times an int is
                    // promoted to long.
                    int delta = 25;
                    //  PowerMacro
                    myMessageControl.StartBundleMessages();
                    bool status = SetupMacroMode(cMacroModeEnums.eMacroMode.ProbitLab);
                    // The &= operator on bool evaluates every right-hand call, so all macro steps
                    // are still queued after a failed one. status only reports to
                    // StopBundleMessages whether all of them returned true.
                    status &= mySequenceControl2.DoActionAsMacro("Apply: Voltage of 0 V on bus interface", eDoActionsAsMacro.BUS_VOLTAGE, new object[] { 0d });
                    status &= WaitAsMacro(40);
                    status &= mySequenceControl2.DoActionAsMacro("Apply: Voltage of 16 V on bus interface", eDoActionsAsMacro.BUS_VOLTAGE, new object[] { 16d });
                    status &= WaitAsMacro(inner * delta);
                    myMessageControl.StopBundleMessages(status, "Macro setup:");
                    SendCommand(new cCommandElement2(eDALICommand2.TERMINATE_FORCE_ENABLE_ANS, 0, (cAddressInformation2)null, new cTransmitInformation(0, null, null, null, 1)));
                    Wait(1000);

                    // PowerMacro and 540ms IDLE (overlap)
                    myMessageControl.StartBundleMessages();
                    status = SetupMacroMode(cMacroModeEnums.eMacroMode.ProbitLab);
                    status &= mySequenceControl2.DoActionAsMacro("Apply: Voltage of 0 V on bus interface", eDoActionsAsMacro.BUS_VOLTAGE, new object[] { 0d });
                    status &= WaitAsMacro(40);
                    status &= mySequenceControl2.DoActionAsMacro("Apply: Voltage of 16 V on bus interface", eDoActionsAsMacro.BUS_VOLTAGE, new object[] { 16d });
                    status &= WaitAsMacro(inner * delta);
                    myMessageControl.StopBundleMessages(status, "Macro setup:");
                    // The 540 ms loop duration is passed to SendCommandAsLoop in microseconds via
                    // ConvertToMicrosecond.
                    SendCommandAsLoop(null, 0, ConvertToMicrosecond(540, cTime.eDeltaFormat.MILLISECOND), new cCommandElement2(eDALICommand2.TERMINATE_FORCE_ENABLE_ANS, 0));
                    Wait(1000);

                    // PowerMacro and Ed1 session (overlap)
                    myMessageControl.StartBundleMessages();
                    status = SetupMacroMode(cMacroModeEnums.eMacroMode.ProbitLab);
                    status &= mySequenceControl2.DoActionAsMacro("Apply: Voltage of 0 V on bus interface", eDoActionsAsMacro.BUS_VOLTAGE, new object[] { 0d });
                    status &= WaitAsMacro(40);
                    status &= mySequenceControl2.DoActionAsMacro("Apply: Voltage of 16 V on bus interface", eDoActionsAsMacro.BUS_VOLTAGE, new object[] { 16d });
                    status &= WaitAsMacro(inner * delta);
                    myMessageControl.StopBundleMessages(status, "Macro setup:");
                    // The idle state and the command are built into a session before
                    // SendBuildedSession, which receives the same command object that was added.
                    BuildIdleStateToSession(0, true);
                    cCommandElement2 command = new cCommandElement2(eDALICommand2.TERMINATE_FORCE_ENABLE_ANS, 0);
                    BuildCommandToSession(command);
                    SendBuildedSession(command, new cSessionControl((ushort)100, (ushort)1, 0, 0, 0, 0));
                    Wait(1000);

                    // PowerMacro (after end of commands)
                    myMessageControl.StartBundleMessages();
                    status = SetupMacroMode(cMacroModeEnums.eMacroMode.ProbitLab);
                    status &= mySequenceControl2.DoActionAsMacro("Apply: Voltage of 0 V on bus interface", eDoActionsAsMacro.BUS_VOLTAGE, new object[] { 0d });
                    status &= WaitAsMacro(40);
                    status &= mySequenceControl2.DoActionAsMacro("Apply: Voltage of 16 V on bus interface", eDoActionsAsMacro.BUS_VOLTAGE, new object[] { 16d });
                    myMessageControl.StopBundleMessages(status, "Macro setup:");
                    // In this scenario the variable delay moves out of the macro into WaitDummy,
                    // and the same delay appears again in the session control below.
                    WaitDummy(inner * delta);
                    BuildIdleStateToSession(0, true);
                    command = new cCommandElement2(eDALICommand2.TERMINATE_FORCE_ENABLE_ANS, 0);
                    BuildCommandToSession(command);
                    // The third session-control argument is inner * delta * 1000, e.g. 1,225,000
                    // for inner = 49. The cast to uint is needed because the product is a long.
                    SendBuildedSession(command, new cSessionControl((ushort)100, (ushort)1, (uint)(inner * delta * 1000), 0, 0, 0));
                    Wait(1000);
                }
            }
        }
    }
}
