using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using FalconAccess;
using FalconAccess.Connection;
using FalconAccess.EIBAInteropWrapper;
using GeneralInterfaces;
using InterfacesDSS;
using InterfacesEd1;
using InterfacesEd2;
using InterfacesGears;
using InterfacesKNX;
using ProbitConstants.Probit.GearsDefines;
using static ProbitConstants.DALI.Constants;
using Xunit;

namespace ProbitBench.Tests
{
    public class InterfacesTests
    {
        /// <summary>
        /// Stands in for the bench's message control: records each MessageEventStepEvaluate and
        /// renders values as plain text.
        /// </summary>
        class cMessageRecorder : RealProxy
        {
            public List<object[]> m_evaluations = new List<object[]>();

            public cMessageRecorder() : base(typeof(iMessageControl))
            {
                cBasicTestsequenceParameters.myMessageControl = GetTransparentProxy();
            }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                if (call.MethodName == "MessageEventStepEvaluate") m_evaluations.Add(call.Args);
                object ret = (call.ArgCount > 0) ? string.Join(" ", call.Args) : call.MethodName;
                if (((System.Reflection.MethodInfo)call.MethodBase).ReturnType != typeof(string)) ret = null;
                return new ReturnMessage(ret, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// An Ed2 sequence on a bench that reports the given hardware.
        /// </summary>
        class cEd2Sequence : aTestsequenceEd2
        {
            class cBench : RealProxy
            {
                private eHardwareType m_hardware;

                public cBench(eHardwareType hardware) : base(typeof(iSequencesControlEd2))
                {
                    m_hardware = hardware;
                }

                public override IMessage Invoke(IMessage msg)
                {
                    return new ReturnMessage(m_hardware, null, 0, null, (IMethodCallMessage)msg);
                }
            }

            public cEd2Sequence(eHardwareType[] compatible, eHardwareType blocked)
            {
                m_testparameters = new cTestparametersEd2(compatible);
                not_compatible_hardware_types.Add(blocked);
            }

            protected override void TestThread()
            {
            }

            public bool RunsOn(eHardwareType hardware)
            {
                cBasicTestsequenceParameters.myInterfaceControl = new cBench(hardware).GetTransparentProxy();
                CheckHardwareCompatibility();
                return !IsIncompatibleHardware();
            }
        }

        [Fact]
        public void Ed2SequenceRunsOnlyOnListedUnblockedHardware()
        {
            // the plug-in's own spellings name the bench's hardware types
            eHardwareType[] compatible = { eHardwareType.ProbitLab, eHardwareType.PROBIT_SITE };
            Assert.True(new cEd2Sequence(compatible, eHardwareType.PROBIT_GEARS).RunsOn(eHardwareType.PROBIT_LAB));
            Assert.False(new cEd2Sequence(compatible, eHardwareType.PROBIT_GEARS).RunsOn(eHardwareType.PROBIT_LAB2));
            Assert.False(new cEd2Sequence(compatible, eHardwareType.PROBIT_SITE).RunsOn(eHardwareType.PROBIT_SITE));
        }

        [Fact]
        public void DSSBetweenPassesInclusiveLowByteAndFailsOtherwise()
        {
            cMessageRecorder recorder = new cMessageRecorder();
            cDSSResultTestsequences result = new cDSSResultTestsequences();
            bool passed = true;
            result.valid = true;
            result.value = 0x114;
            Assert.True(cMessageEventsDSS.ExpectAnswerBetween(result, 10, 20, "bad", ref passed));
            result.value = 10;
            Assert.True(cMessageEventsDSS.ExpectAnswerBetween(result, 10, 20, "bad", ref passed));
            Assert.True(passed);
            result.value = 21;
            Assert.False(cMessageEventsDSS.ExpectAnswerBetween(result, 10, 20, "bad", ref passed));
            Assert.False(passed);
            Assert.Equal(new object[] { false, "21", "bad", "10 <= answer <= 20" }, recorder.m_evaluations[2]);
            passed = true;
            result.Init();
            Assert.False(cMessageEventsDSS.ExpectAnswerBetween(result, 0, 255, "bad", ref passed));
            Assert.False(passed);
        }

        [Fact]
        public void KNXAnyAnswerReportsEqualityAndAbortsWithoutAnswer()
        {
            cMessageRecorder recorder = new cMessageRecorder();
            cKNXResultTestsequences result = new cKNXResultTestsequences();
            cTestState state = new cTestState();
            result.valid = true;
            result.value = 0x205;
            Assert.True(cMessageEventsKNX.ExpectAnyAnswerAndReturnEqual(result, 5, "same", "other", ref state));
            result.value = 6;
            Assert.False(cMessageEventsKNX.ExpectAnyAnswerAndReturnEqual(result, 5, "same", "other", ref state));
            Assert.Equal(new object[] { true, "6", "other", "" }, recorder.m_evaluations[1]);
            Assert.False(state.test_aborted);
            result.Init();
            Assert.Null(cMessageEventsKNX.ExpectAnyAnswerAndReturnEqual(result, 5, "same", "other", ref state));
            Assert.True(state.test_aborted);
            Assert.False(state.test_passed);
        }

        [Fact]
        public void Ed1MaskedAnswerPassesAndFailureReportsTimeoutOrFramingError()
        {
            cMessageRecorder recorder = new cMessageRecorder();
            cDaliResultTestsequences result = new cDaliResultTestsequences();
            bool passed = true;
            result.relevant_result = new sDRSResult(eDRSResult.PROPER_RESPONSE, 0xA5) { bf_index = 0 };
            Assert.True(cMessageEvents.ExpectAnswer(result, 0x05, 0x0F, "bad", ref passed));
            Assert.True(passed);
            Assert.False(cMessageEvents.ExpectAnswer(result, 0x06, 0x0F, "bad", ref passed));
            Assert.False(passed);
            result.relevant_result = new sDRSResult(eDRSResult.NO_RESPONSE);
            Assert.False(cMessageEvents.ExpectAnswer(result, 0x05, 0x0F, "bad", ref passed));
            Assert.Equal("GetAnswerTimeout", recorder.m_evaluations[2][1]);
            result.relevant_result = new sDRSResult(eDRSResult.DISTURBED_RESPONSE) { bf_index = 0 };
            Assert.False(cMessageEvents.ExpectAnswer(result, 0x05, 0x0F, "bad", ref passed));
            Assert.Equal("GetAnswerFramingError", recorder.m_evaluations[3][1]);
        }

        [Fact]
        public void GearsAnswerNeedsExactlyOneEqualValue()
        {
            cMessageRecorder recorder = new cMessageRecorder();
            cGearsResultTestsequences result = new cGearsResultTestsequences();
            aGearDataValue expected = new cGearDataEnums.c101_102__CONTROL_GEAR.cInternal.LAMP_FAILURE(true);
            bool passed = true;
            result.valid = true;
            result.data.Add(cGearData.CreateFromVariable(expected));
            Assert.True(cMessageEventsGears.ExpectAnswer(result, expected, "bad", ref passed));
            Assert.False(cMessageEventsGears.ExpectAnswer(result, new cGearDataEnums.c101_102__CONTROL_GEAR.cInternal.LAMP_FAILURE(false), "bad", ref passed));
            Assert.False(passed);
            result.data.Add(cGearData.CreateFromVariable(expected));
            Assert.False(cMessageEventsGears.ExpectAnswer(result, expected, "bad", ref passed));
            Assert.Equal("number of received gear data does not match", recorder.m_evaluations[2][1]);
        }

        [Fact]
        public void FalconListsConfiguredInterfacesAndRefusesLicensedConnection()
        {
            string error = null;
            Assert.True(cEIBAInteropWrapper.LoadAssembly(ref error));
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "falcon_interfaces.txt");
            File.Delete(file);
            Assert.Null(cFalconAccess.GetKNXInterfaces());
            try
            {
                // the second entry has no name and is dropped
                File.WriteAllLines(file, new[] { "USB KNX;{0b2c6f8e-1d2a-4c3b-9e8f-112233445566};Port=1;2", ";{1b2c6f8e-1d2a-4c3b-9e8f-112233445566};;0" });
                cConnectionSetting[] list = cFalconAccess.GetKNXInterfaces();
                Assert.Single(list);
                Assert.Equal("USB KNX", list[0].m_name);
                Assert.Equal(new Guid("0b2c6f8e-1d2a-4c3b-9e8f-112233445566"), list[0].m_guidEdi);
                Assert.Equal("Port=1", list[0].m_parameters);
                Assert.Equal(2, list[0].m_flags);

                cFalconAccess.Init("any key");
                Assert.False(cFalconAccess.TestKNXInterface(list[0]));
                Assert.False(cFalconAccess.OpenKNXInterface(list[0], "1.1.250", false));
                Assert.False(cFalconAccess.IsConnectionOpened);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
