/*
 * Cycles external power off and on inside queued macros while sending TERMINATE_FORCE_ENABLE_ANS
 * in three timing relations: a single frame, a 540 ms command loop and a built session. Each inner
 * step runs those three scenarios twice, first with power on beforehand and then after a direct
 * power-off, and switches power back on at the end of the step. The inner counter stretches the
 * macro's final wait from 0 to 245 in steps of 5, and the outer loop repeats that sweep 1000
 * times. DUTs with internal BPS on ProbitLab hardware are rejected before any switching.
 */
using GeneralInterfaces;
using ProbitConstants.DALI.Constants2;
using SupportLibrary.Time;
using ProbitConstants.Probit.Defines;
using InterfacesEd2;

namespace SolleVel.Testsequences.LVDebugging
{
    /// <summary>
    /// Class: cTestSequence_1_2 is automatically created by testsuite.
    /// </summary>
    public class cTestSequence_1_2 : aTestsequenceEd2
    {
        public cTestSequence_1_2(string p, cObjectTree parent, aTestsequence overlying_node)
        {
            base.CreateTestEd2_102(General.cDLLInformation.m_dll_info.GetDLLName(), General.cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 0,
                p,
            "1.2",
                "Automated switching macro test",
                parent,
                cTestparameters.m_testparameters,
                cGlobal.m_global_102);
        }

        protected override void TestThread()
        {
            // Set specific test information
            // Use this to initialize e.g. communication etc.
            cGeneralSubTestsequences.current_test_sequence = this;

            // The return after UnexpectedHalt keeps the run from reaching any power macro for this
            // combination.
            if (m_global_102.internalBPS && (HardwareType == eHardwareType.ProbitLab))
            {
                UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes", "DUT's with internal BPS can not be tested with this test system", "No");
                return;
            }
            // The 1000 outer passes do not use outer inside the loop, so every pass repeats the
            // same 50-step sweep.
            for (int outer = 0; outer < 1000; outer++)
            {
                // inner * 5 covers 0, 5, ..., 245 over the 50 steps. Across all outer passes that
                // is 50,000 iterations of six scenarios, each followed by Wait(1000).
                for (uint inner = 0; inner < 50; inner++)
                {
                    // PowerMacro
                    myMessageControl.StartBundleMessages();
                    bool status = SetupMacroMode(cMacroModeEnums.eMacroMode.ProbitLab);
                    // The macro switches power off, waits 80, switches power on, then applies the
                    // variable wait. The &= operator on bool evaluates every call, so all steps
                    // are queued even after one fails, and status reports whether all of them
                    // returned true.
                    status &= mySequenceControl2.DoActionAsMacro("Switch_off: external power", eDoActionsAsMacro.POWER_STATE, new object[] { false });
                    status &= WaitAsMacro(80);
                    status &= mySequenceControl2.DoActionAsMacro("Switch_on: external power", eDoActionsAsMacro.POWER_STATE, new object[] { true });
                    status &= WaitAsMacro(inner * 5);
                    myMessageControl.StopBundleMessages(status, "Macro setup:");
                    SendCommand(new cCommandElement2(eDALICommand2.TERMINATE_FORCE_ENABLE_ANS, 0, (cAddressInformation2)null, new cTransmitInformation(0, null, null, null, 1)));
                    Wait(1000);

                    // PowerMacro and 540ms IDLE (overlap)
                    myMessageControl.StartBundleMessages();
                    status = SetupMacroMode(cMacroModeEnums.eMacroMode.ProbitLab);
                    status &= mySequenceControl2.DoActionAsMacro("Switch_off: external power", eDoActionsAsMacro.POWER_STATE, new object[] { false });
                    status &= WaitAsMacro(80);
                    status &= mySequenceControl2.DoActionAsMacro("Switch_on: external power", eDoActionsAsMacro.POWER_STATE, new object[] { true });
                    status &= WaitAsMacro(inner * 5);
                    myMessageControl.StopBundleMessages(status, "Macro setup:");
                    // The 540 ms loop duration reaches SendCommandAsLoop in microseconds via
                    // ConvertToMicrosecond.
                    SendCommandAsLoop(null, 0, ConvertToMicrosecond(540, cTime.eDeltaFormat.MILLISECOND), new cCommandElement2(eDALICommand2.TERMINATE_FORCE_ENABLE_ANS, 0));
                    Wait(1000);

                    // PowerMacro and Ed1 session (overlap)
                    myMessageControl.StartBundleMessages();
                    status = SetupMacroMode(cMacroModeEnums.eMacroMode.ProbitLab);
                    status &= mySequenceControl2.DoActionAsMacro("Switch_off: external power", eDoActionsAsMacro.POWER_STATE, new object[] { false });
                    status &= WaitAsMacro(80);
                    status &= mySequenceControl2.DoActionAsMacro("Switch_on: external power", eDoActionsAsMacro.POWER_STATE, new object[] { true });
                    status &= WaitAsMacro(inner * 5);
                    myMessageControl.StopBundleMessages(status, "Macro setup:");
                    // The idle state and the command are built into a session first, and
                    // SendBuildedSession receives the same command object that was added.
                    BuildIdleStateToSession(0, true);
                    cCommandElement2 command = new cCommandElement2(eDALICommand2.TERMINATE_FORCE_ENABLE_ANS, 0);
                    BuildCommandToSession(command);
                    // cSessionControl gets 100 and 1 with zero for the other four values, so
                    // unlike the last scenario of 1_3 no delay is passed here.
                    SendBuildedSession(command, new cSessionControl((ushort)100, (ushort)1, 0, 0, 0, 0));
                    Wait(1000);

                    // Power cut (after end of commands)
                    mySequenceControl2.DoAction("Switch_off: external power", eDoActions.POWER_STATE, new object[] { false });

                    // PowerMacro (after end of commands)
                    myMessageControl.StartBundleMessages();
                    // Power was switched off by the direct DoAction just above. Unlike the first
                    // three scenarios, these macros pass true first and false second to
                    // POWER_STATE.
                    status = SetupMacroMode(cMacroModeEnums.eMacroMode.ProbitLab);
                    status &= mySequenceControl2.DoActionAsMacro("Switch_off: external power", eDoActionsAsMacro.POWER_STATE, new object[] { true });
                    status &= WaitAsMacro(80);
                    status &= mySequenceControl2.DoActionAsMacro("Switch_on: external power", eDoActionsAsMacro.POWER_STATE, new object[] { false });
                    // Both halves of a step use the same inner * 5 wait, so they run with equal
                    // delays.
                    status &= WaitAsMacro(inner * 5);
                    myMessageControl.StopBundleMessages(status, "Macro setup:");
                    SendCommand(new cCommandElement2(eDALICommand2.TERMINATE_FORCE_ENABLE_ANS, 0, (cAddressInformation2)null, new cTransmitInformation(0, null, null, null, 1)));
                    Wait(1000);

                    // PowerMacro and 540ms IDLE (overlap)
                    myMessageControl.StartBundleMessages();
                    status = SetupMacroMode(cMacroModeEnums.eMacroMode.ProbitLab);
                    status &= mySequenceControl2.DoActionAsMacro("Switch_off: external power", eDoActionsAsMacro.POWER_STATE, new object[] { true });
                    status &= WaitAsMacro(80);
                    status &= mySequenceControl2.DoActionAsMacro("Switch_on: external power", eDoActionsAsMacro.POWER_STATE, new object[] { false });
                    status &= WaitAsMacro(inner * 5);
                    myMessageControl.StopBundleMessages(status, "Macro setup:");
                    // This is the same loop command as in the first half's second scenario, now
                    // following the reversed power macro.
                    SendCommandAsLoop(null, 0, ConvertToMicrosecond(540, cTime.eDeltaFormat.MILLISECOND), new cCommandElement2(eDALICommand2.TERMINATE_FORCE_ENABLE_ANS, 0));
                    Wait(1000);

                    // PowerMacro and Ed1 session (overlap)
                    myMessageControl.StartBundleMessages();
                    status = SetupMacroMode(cMacroModeEnums.eMacroMode.ProbitLab);
                    status &= mySequenceControl2.DoActionAsMacro("Switch_off: external power", eDoActionsAsMacro.POWER_STATE, new object[] { true });
                    status &= WaitAsMacro(80);
                    status &= mySequenceControl2.DoActionAsMacro("Switch_on: external power", eDoActionsAsMacro.POWER_STATE, new object[] { false });
                    status &= WaitAsMacro(inner * 5);
                    myMessageControl.StopBundleMessages(status, "Macro setup:");
                    BuildIdleStateToSession(0, true);
                    command = new cCommandElement2(eDALICommand2.TERMINATE_FORCE_ENABLE_ANS, 0);
                    BuildCommandToSession(command);
                    SendBuildedSession(command, new cSessionControl((ushort)100, (ushort)1, 0, 0, 0, 0));
                    Wait(1000);

                    // The last macro passed false, and this direct call, made outside any macro,
                    // passes true before the next inner step begins.
                    mySequenceControl2.DoAction("Switch_on: external power", eDoActions.POWER_STATE, new object[] { true });
                }
            }
        }
    }
}
