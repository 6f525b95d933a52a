/*
 * Runs a preamble test that sets up frame-detect-compare bit frames, each tied to a query command
 * and a preset answer byte, and then checks which answers actually arrive. TestThread runs four
 * scenarios of 100 iterations each. The first two scenarios do the setup through the sequence
 * control's DoAction, and the last two build the same frames through SendAnswerToFrame. The second
 * and fourth scenarios also stop all compares midway and arm a fresh fourth frame. Every iteration
 * first stops all compares, then sets up frames and waits. It sends QUERY_DTR, QUERY_DTR1 and
 * QUERY_DTR2 twice and reports through Error each answer that differs from what that round
 * expects.
 */
using System;
using InterfacesEd2;
using GeneralInterfaces;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.Probit.Defines;
using System.Windows.Forms;
using SolleVel.General;

namespace SolleVel.Testsequences.LVDebugging
{
    /// <summary>
    /// Test 1.6 of this group; its behaviour comes entirely from the constructor registration and
    /// the TestThread override below.
    /// </summary>
    public class cTestSequence_1_6 : aTestsequenceEd2
    {
        // Constructor of the testsequence                        
        // Do not modify the parameters because the constructor will be called automatically
        public cTestSequence_1_6(string p, cObjectTree parent, aTestsequence overlying_node) : base()
        {
            // Registers the test with the base class: DLL name and version, the edition
            // compatibility taken from the overlying node, the caller's p, the id "1.6", a title,
            // the parent tree node and the shared parameter and global objects.
            this.CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(),
                                   cDLLInformation.m_dll_info.GetDLLVersion(),
                                   overlying_node.GetUsedEditionCompatibility(),
                                   0,
                                   p,
                                   "1.6",
                                   "Frame detect compare test",
                                   parent,
                                   cTestparameters.m_testparameters,
                                   cGlobal.m_global_102);
            // Sets the base class's preamble flag for this sequence.
            this.test_is_preamble = true;
        }

        // Main method of the testsequence
        protected override void TestThread()
        {
            // Publishes this instance through a static field before any other step, so code that
            // reads cGeneralSubTestsequences.current_test_sequence sees this sequence while the
            // thread runs.
            cGeneralSubTestsequences.current_test_sequence = this;
            // Prints a heading for each scenario so the log shows where one scenario's 100
            // iterations end and the next begin.
            this.mySequenceControl2.DoAction("Testing SETUP_FRAME_DETECT_COMPARE_AND_TRIGGER_BIT_FRAME", eDoActions.ACTIONprint);

            // Scenario one sets up three frames with DoAction and queries each trigger twice.
            for (int i = 0; i < 100; i++)
            {
                // Stopping first means frames left by the previous iteration, or by an earlier
                // sequence, cannot answer this iteration's queries.
                mySequenceControl2.DoAction("Stop all frame detect compares before test = " + i, eDoActions.ACTIONstopFrameDetectCompares, null);

                // Fresh answer elements are built each iteration. Two rounds of queries follow,
                // and in neither does a check expect 0xCC as an answer.
                cCommandElement2 answerElement0 = new cCommandElement2(0xAAu);
                cCommandElement2 answerElement1 = new cCommandElement2(0xBBu);
                cCommandElement2 answerElement2 = new cCommandElement2(0xCCu);
               
                // Arguments are two bytes (slot 0 and a second byte of 1), the trigger command
                // QUERY_DTR, session control values and the answer element 0xAA.
                mySequenceControl2.DoAction("Setup frame detect compare bit frame 1", eDoActions.ACTIONsetupFrameDetectCompareBitFrame, 
                    (byte)0, (byte)1,
                    new cCommandElement2(eDALICommand2.QUERY_DTR),
                    new cSessionControl(1, 1, 6000, 2500, 0, 0),
                    answerElement0);
                mySequenceControl2.DoAction("Setup frame detect compare bit frame 2", eDoActions.ACTIONsetupFrameDetectCompareBitFrame, 
                    (byte)1, (byte)1,
                    new cCommandElement2(eDALICommand2.QUERY_DTR1),
                    new cSessionControl(1, 1, 6000, 2500, 0, 0),
                    answerElement1);
                // This frame differs from the first two in its second byte (2 instead of 1) and in
                // two session control values (2 instead of 1, and 1500 instead of 2500).
                mySequenceControl2.DoAction("Setup frame detect compare bit frame 3", eDoActions.ACTIONsetupFrameDetectCompareBitFrame, 
                    (byte)2, (byte)2,
                    new cCommandElement2(eDALICommand2.QUERY_DTR2),
                    new cSessionControl(1, 2, 6000, 1500, 0, 0),
                    answerElement2);

                // Gives the setups time to take effect before the first query goes out.
                Wait(1000);
            
                // Accepting noAnswer keeps a missing reply from counting as an exception, so the
                // check on the next line decides whether silence is right. Every query in this
                // file uses the same transmit information with 2450.
                SendCommand(eDALICommand2.QUERY_DTR, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: eExceptionType.noAnswer);
                // object.Equals with an int literal compares boxed values, so the check passes
                // only when answer holds an int equal to 0xAA.
                if (!object.Equals(answer, 0xAA)) Error("answer != 0xAA?", "Yes", -1, "Wrong answer received for first QUERY DTR 0", "Answer = 0xAA expected");
                SendCommand(eDALICommand2.QUERY_DTR1, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: eExceptionType.noAnswer);
                if (!object.Equals(answer, 0xBB)) Error("answer != 0xBB?", "Yes", -1, "Wrong answer received for first QUERY DTR 1", "Answer = 0xBB expected");
                SendCommand(eDALICommand2.QUERY_DTR2, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: eExceptionType.noAnswer);
                // The first round expects QUERY_DTR2 to get no answer, even though its frame was
                // set up with 0xCC.
                if (!EqualsNo(answer)) Error("answer != NO?", "Yes", -1, "Answer received for first QUERY DTR 2", "No answer expected");

                //Second bit frame not yet active with response time 1500 ms
                Wait(500);
                SendCommand(eDALICommand2.QUERY_DTR, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: eExceptionType.noAnswer);
                if (!EqualsNo(answer)) Error("answer != NO?", "Yes", -1, "Answer received for second QUERY DTR 0", "No answer expected");
                SendCommand(eDALICommand2.QUERY_DTR1, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: eExceptionType.noAnswer);
                if (!EqualsNo(answer)) Error("answer != NO?", "Yes", -1, "Answer received for second QUERY DTR 1", "No answer expected");
                // The second round accepts a violation3 as well as no answer, and the check
                // requires a violation. The checks just above expect QUERY_DTR and QUERY_DTR1 to
                // stay silent after answering once.
                SendCommand(eDALICommand2.QUERY_DTR2, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: new[] { eExceptionType.noAnswer, eExceptionType.violation3 });
                if (!EqualsViolation(answer)) Error("answer != violation?", "Yes", -1, "Wrong answer received for second QUERY DTR 2", "Answer = violation expected");

                // Pauses before the next iteration, whose first step stops all compares again.
                WaitHidden(2000);
            }

            // Scenario two arms the same three frames, stops them all, and then arms only a fourth
            // frame.
            this.mySequenceControl2.DoAction("Testing SETUP_FRAME_DETECT_COMPARE_AND_TRIGGER_BIT_FRAME with StopAllFrameDetectCompares()", eDoActions.ACTIONprint);

            for (int i = 0; i < 100; i++)
            {
                mySequenceControl2.DoAction("Stop all frame detect compares before test = " + i, eDoActions.ACTIONstopFrameDetectCompares, null);

                cCommandElement2 answerElement0 = new cCommandElement2(0xAAu);
                cCommandElement2 answerElement1 = new cCommandElement2(0xBBu);
                cCommandElement2 answerElement2 = new cCommandElement2(0xCCu);
                // Used only by the fourth frame, which is set up after the stop.
                cCommandElement2 answerElement3 = new cCommandElement2(0xDDu);
                mySequenceControl2.DoAction("Setup frame detect compare bit frame 1", eDoActions.ACTIONsetupFrameDetectCompareBitFrame,
                    (byte)0, (byte)1,
                    new cCommandElement2(eDALICommand2.QUERY_DTR),
                    new cSessionControl(1, 1, 6000, 2500, 0, 0),
                    answerElement0);
                mySequenceControl2.DoAction("Setup frame detect compare bit frame 2", eDoActions.ACTIONsetupFrameDetectCompareBitFrame,
                    (byte)1, (byte)1,
                    new cCommandElement2(eDALICommand2.QUERY_DTR1),
                    new cSessionControl(1, 1, 6000, 2500, 0, 0),
                    answerElement1);
                mySequenceControl2.DoAction("Setup frame detect compare bit frame 3", eDoActions.ACTIONsetupFrameDetectCompareBitFrame,
                    (byte)2, (byte)2,
                    new cCommandElement2(eDALICommand2.QUERY_DTR2),
                    new cSessionControl(1, 2, 6000, 1500, 0, 0),
                    answerElement2);

                // The three frames stay set for 500 ms, and then they are cleared before any query
                // is sent.
                WaitHidden(500);

                // After this stop, the checks below expect none of slots 0 to 2 to answer.
                mySequenceControl2.DoAction("Stop all frame detect compares", eDoActions.ACTIONstopFrameDetectCompares, null);
                // The fourth frame uses slot 3 and triggers on QUERY_DTR again, with second byte 2
                // as in the third frame of scenario one.
                mySequenceControl2.DoAction("Setup frame detect compare bit frame 4", eDoActions.ACTIONsetupFrameDetectCompareBitFrame,
                    (byte)3, (byte)2,
                    new cCommandElement2(eDALICommand2.QUERY_DTR),
                    new cSessionControl(1, 1, 6000, 2500, 0, 0),
                    answerElement3);
                Wait(1000);

                SendCommand(eDALICommand2.QUERY_DTR, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: eExceptionType.noAnswer);
                // In the first round all three queries must stay silent, including the QUERY_DTR
                // that the fourth frame triggers on.
                if (!EqualsNo(answer)) Error("answer != NO?", "Yes", -1, "Answer received for first QUERY DTR 0", "No answer expected");
                SendCommand(eDALICommand2.QUERY_DTR1, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: eExceptionType.noAnswer);
                if (!EqualsNo(answer)) Error("answer != NO?", "Yes", -1, "Answer received for first QUERY DTR 1", "No answer expected");
                SendCommand(eDALICommand2.QUERY_DTR2, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: eExceptionType.noAnswer);
                if (!EqualsNo(answer)) Error("answer != NO?", "Yes", -1, "Answer received for first QUERY DTR 2", "No answer expected");

                //Second bit frame not yet active with response time 1500 ms
                Wait(500);
                SendCommand(eDALICommand2.QUERY_DTR, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: eExceptionType.noAnswer);
                // The second QUERY_DTR must return 0xDD from the fourth frame, while DTR1 and DTR2
                // stay silent because their frames were stopped.
                if (!object.Equals(answer, 0xDD)) Error("answer != 0xDD?", "Yes", -1, "Wrong answer received for second QUERY DTR 0", "Answer = 0xDD expected");
                SendCommand(eDALICommand2.QUERY_DTR1, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: eExceptionType.noAnswer);
                if (!EqualsNo(answer)) Error("answer != NO?", "Yes", -1, "Answer received for second QUERY DTR 1", "No answer expected");
                SendCommand(eDALICommand2.QUERY_DTR2, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: eExceptionType.noAnswer);
                if (!EqualsNo(answer)) Error("answer != NO?", "Yes", -1, "Answer received for second QUERY DTR 2", "No answer expected");

                WaitHidden(2000);
            }

            // Scenario three repeats scenario one, but builds each frame with SendAnswerToFrame
            // instead of DoAction.
            this.mySequenceControl2.DoAction("Testing SETUP_FRAME_DETECT_COMPARE_AND_TRIGGER_BIT_FRAME via SendAnswerToFrame()", eDoActions.ACTIONprint);

            for (int i = 0; i < 100; i++)
            {
                mySequenceControl2.DoAction("Stop all frame detect compares before test = " + i, eDoActions.ACTIONstopFrameDetectCompares, null);

                // Each frame element carries its answer byte together with the timing values. The
                // third one has 1500 and a trailing 2, matching the values that differed in
                // scenario one's third setup.
                cCommandElement2 frameElement0 = new cCommandElement2(0xAAu, 8, true, 6000, 2500, 0, 0);
                cCommandElement2 frameElement1 = new cCommandElement2(0xBBu, 8, true, 6000, 2500, 0, 0);
                cCommandElement2 frameElement2 = new cCommandElement2(0xCCu, 8, true, 6000, 1500, 0, 0, 2);
                // Argument order is frame element, slot byte, trigger command, and the byte that
                // was the second DoAction byte in scenario one.
                SendAnswerToFrame(frameElement0, (byte)0, new cCommandElement2(eDALICommand2.QUERY_DTR), (byte)1);
                SendAnswerToFrame(frameElement1, (byte)1, new cCommandElement2(eDALICommand2.QUERY_DTR1), (byte)1);
                SendAnswerToFrame(frameElement2, (byte)2, new cCommandElement2(eDALICommand2.QUERY_DTR2), (byte)2);

                Wait(1000);

                // The checks and expected answers match scenario one exactly, so both setup paths
                // must yield the same bus behaviour.
                SendCommand(eDALICommand2.QUERY_DTR, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: eExceptionType.noAnswer);
                if (!object.Equals(answer, 0xAA)) Error("answer != 0xAA?", "Yes", -1, "Wrong answer received for first QUERY DTR 0", "Answer = 0xAA expected");
                SendCommand(eDALICommand2.QUERY_DTR1, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: eExceptionType.noAnswer);
                if (!object.Equals(answer, 0xBB)) Error("answer != 0xBB?", "Yes", -1, "Wrong answer received for first QUERY DTR 1", "Answer = 0xBB expected");
                SendCommand(eDALICommand2.QUERY_DTR2, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: eExceptionType.noAnswer);
                if (!EqualsNo(answer)) Error("answer != NO?", "Yes", -1, "Answer received for first QUERY DTR 2", "No answer expected");

                //Second bit frame not yet active with response time 1500 ms
                Wait(500);
                SendCommand(eDALICommand2.QUERY_DTR, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: eExceptionType.noAnswer);
                if (!EqualsNo(answer)) Error("answer != NO?", "Yes", -1, "Answer received for second QUERY DTR 0", "No answer expected");
                SendCommand(eDALICommand2.QUERY_DTR1, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: eExceptionType.noAnswer);
                if (!EqualsNo(answer)) Error("answer != NO?", "Yes", -1, "Answer received for second QUERY DTR 1", "No answer expected");
                // As in scenario one, the second QUERY_DTR2 must produce a violation, with
                // violation3 accepted instead of thrown.
                SendCommand(eDALICommand2.QUERY_DTR2, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: new[] { eExceptionType.noAnswer, eExceptionType.violation3 });
                if (!EqualsViolation(answer)) Error("answer != violation?", "Yes", -1, "Wrong answer received for second QUERY DTR 2", "Answer = violation expected");

                WaitHidden(2000);
            }

            // Scenario four repeats scenario two through SendAnswerToFrame and a direct stop call.
            this.mySequenceControl2.DoAction("Testing SETUP_FRAME_DETECT_COMPARE_AND_TRIGGER_BIT_FRAME with StopAllFrameDetectCompares() via SendAnswerToFrame()", eDoActions.ACTIONprint);

            for (int i = 0; i < 100; i++)
            {
                mySequenceControl2.DoAction("Stop all frame detect compares before test = " + i, eDoActions.ACTIONstopFrameDetectCompares, null);

                cCommandElement2 frameElement0 = new cCommandElement2(0xAAu, 8, true, 6000, 2500, 0, 0);
                cCommandElement2 frameElement1 = new cCommandElement2(0xBBu, 8, true, 6000, 2500, 0, 0);
                cCommandElement2 frameElement2 = new cCommandElement2(0xCCu, 8, true, 6000, 1500, 0, 0, 2);
                // Named frameElement4 but armed in slot 3, where it takes the role of
                // answerElement3 in scenario two.
                cCommandElement2 frameElement4 = new cCommandElement2(0xDDu, 8, true, 6000, 2500, 0, 0);

                SendAnswerToFrame(frameElement0, (byte)0, new cCommandElement2(eDALICommand2.QUERY_DTR), (byte)1);
                SendAnswerToFrame(frameElement1, (byte)1, new cCommandElement2(eDALICommand2.QUERY_DTR1), (byte)1);
                SendAnswerToFrame(frameElement2, (byte)2, new cCommandElement2(eDALICommand2.QUERY_DTR2), (byte)2);
                WaitHidden(500);

                // Calls the stop directly instead of through DoAction; the checks after it expect
                // the same result as scenario two.
                StopAllFrameDetectCompares();
                // Arms the replacement frame on QUERY_DTR with 0xDD, slot 3 and final byte 2.
                SendAnswerToFrame(frameElement4, (byte)3, new cCommandElement2(eDALICommand2.QUERY_DTR), (byte)2);
                Wait(1000);

                SendCommand(eDALICommand2.QUERY_DTR, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: eExceptionType.noAnswer);
                // The first round must be fully silent, as in scenario two.
                if (!EqualsNo(answer)) Error("answer != NO?", "Yes", -1, "Answer received for first QUERY DTR 0", "No answer expected");
                SendCommand(eDALICommand2.QUERY_DTR1, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: eExceptionType.noAnswer);
                if (!EqualsNo(answer)) Error("answer != NO?", "Yes", -1, "Answer received for first QUERY DTR 1", "No answer expected");
                SendCommand(eDALICommand2.QUERY_DTR2, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: eExceptionType.noAnswer);
                if (!EqualsNo(answer)) Error("answer != NO?", "Yes", -1, "Answer received for first QUERY DTR 2", "No answer expected");

                //Second bit frame not yet active with response time 1500 ms
                Wait(500);
                SendCommand(eDALICommand2.QUERY_DTR, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: eExceptionType.noAnswer);
                // Only the second QUERY_DTR may be answered, and the answer must be 0xDD.
                if (!object.Equals(answer, 0xDD)) Error("answer != 0xDD?", "Yes", -1, "Wrong answer received for second QUERY DTR 0", "Answer = 0xDD expected");
                SendCommand(eDALICommand2.QUERY_DTR1, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: eExceptionType.noAnswer);
                if (!EqualsNo(answer)) Error("answer != NO?", "Yes", -1, "Answer received for second QUERY DTR 1", "No answer expected");
                SendCommand(eDALICommand2.QUERY_DTR2, ti: new cTransmitInformation(null, null, 2450), accept_exceptions: eExceptionType.noAnswer);
                if (!EqualsNo(answer)) Error("answer != NO?", "Yes", -1, "Answer received for second QUERY DTR 2", "No answer expected");

                // Pauses before the next iteration; after the last one TestThread returns.
                WaitHidden(2000);
            }
        }
    } // public class cTestSequence_1_6 : aTestsequenceEd2
} // namespace SolleVel.Testsequences.LVDebugging
