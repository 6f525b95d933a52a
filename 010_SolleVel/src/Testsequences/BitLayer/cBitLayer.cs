using System;
using System.Collections.Generic;
using System.Linq;
using GeneralInterfaces;
using InterfacesEd2;
using SolleVel.General;

namespace SolleVel.Testsequences.BitLayer
{
    /// <summary>
    /// The test sequence for test identifier C.
    /// </summary>
    public class cTestSequence_BitLayer : aTestsequenceEd2
    {
        /// <summary>
        /// The constructor of the sequence for test identifier C.
        /// </summary>
        /// <param name="p">The part number of the main task, for whicht the testsequenc is prepapared.</param>
        /// <param name="parent">The test as prepared by the protocol handler specific preparation routines.</param>
        /// <param name="overlying_node">The overlying  testsequence.</param>
        public cTestSequence_BitLayer( string p, cObjectTree parent, aTestsequence overlying_node )
        {
            // This registers the node "C" under the given part. subtests can only be added after
            // this call, because they take m_part and m_test_node from it.
            CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 
                0,
                p, "C", "Bit Layer", parent, 
                cTestparameters.m_testparameters, cGlobal.m_global_102);

            // The order of addition is the order of the subtests under this node.
            subtests.Add(new cTestSequence_1(m_part, m_test_node, this));
            subtests.Add(new cTestSequence_2(m_part, m_test_node, this));
            subtests.Add(new cTestSequence_3(m_part, m_test_node, this));
            subtests.Add(new cTestSequence_4(m_part, m_test_node, this));
            subtests.Add(new cTestSequence_5(m_part, m_test_node, this));
        }

        /// <summary>
        /// Executes the testsequence for test identifier C. This testsequences is intendet to be an overling testsequence for all testsequences for the bit layer tests.
        /// </summary>
        /// <exception cref="Exception">Error messages of all kinds of reasons.</exception>
        protected override void TestThread()
        {
        }
    }

    /// <summary>
    /// The test sequence for test identifier C.1. This test sequence is intended to be an overlying testsequence for all testsequences of the receiver bit timing limits.
    /// </summary>
    public class cTestSequence_1 : aTestsequenceEd2
    {
        /// <summary>
        /// The constructor of the sequence for test identifier C.1.
        /// </summary>
        /// <param name="p">The part number of the main test, for which the testsequence is prepared.</param>
        /// <param name="parent">The test as prepared by the protocol handler specific preparation routines.</param>
        /// <param name="overlying_node">The overlying node.</param>
        public cTestSequence_1(string p, cObjectTree parent, aTestsequence overlying_node)
        {
            CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 
                0, 
                p, "1", "Receiver Bit Timing Limits", parent,
                cTestparameters.m_testparameters, cGlobal.m_global_102);

            subtests.Add(new cTestSequence_1_1(m_part, m_test_node, this));
            subtests.Add(new cTestSequence_1_2(m_part, m_test_node, this));
            subtests.Add(new cTestSequence_1_3(m_part, m_test_node, this));
            subtests.Add(new cTestSequence_1_4(m_part, m_test_node, this));
            subtests.Add(new cTestSequence_1_5(m_part, m_test_node, this));
        }

        /// <summary>
        /// Executes the test sequence for test identifier C.1. This testsequence is intented to be an overlying test sequence for the receiver bit timing limits.
        /// </summary>
        /// <exception cref="Exception">Error messages of all kinds of reasons.</exception>
        protected override void TestThread()
        {
        }

        /// <summary>
        /// Sends one frame with modified bit timing, then compares the stored DTR0 value with
        /// expected_dtr0_answer. A null expected_dtr0_answer is allowed and is passed to
        /// EqualsValues as it is.
        /// </summary>
        internal static void ModificationCheck(aTestsequenceEd2 testsequence, int mod_phase_number, int mod_half, int mod_double, int other_half, int other_double, int default_dtr0, int modified_dtr0, int? expected_dtr0_answer, ref int msg_index)
        {
            var modification_phase_numbers = new List<int>();
            modification_phase_numbers.Add(mod_phase_number);
            var answer = cGeneralSubTestsequences.BitLayerModificationTestViaDTR0(default_dtr0, modified_dtr0,
                    cGeneralSubTestsequences.eBitLayerModificationType.MOD_BIT_TIMING, new object[] { modification_phase_numbers, mod_half, mod_double, other_half, other_double });
            // A null answer is reported at msg_index, and an answer that matches or does not match
            // is reported at msg_index + 1. Each call therefore takes two message slots.
            if (answer == null)
                testsequence.Error("Communication with DUT possible?", "No", msg_index, "An unexpected behaviour of DUT was detected.");
            else if (testsequence.EqualsValues(answer, expected_dtr0_answer))
                testsequence.Report("Modification was executed as expected?", "Yes", msg_index + 1, "The query answer = " + testsequence.ValueStr(answer) + " does match with the expected answer = " + testsequence.ValueStr(expected_dtr0_answer) + ".");
            else
                testsequence.Error("Modification was executed as expected?", "No", msg_index + 1, "The query answer = " + testsequence.ValueStr(answer) + " does not match with the expected answer = " + testsequence.ValueStr(expected_dtr0_answer) + ".");
            // msg_index is always moved on by 2, even when only one slot was used, so the next
            // call never reuses an index.
            msg_index += 2;
        }
    }

    /// <summary>
    /// The test sequence for test identifier C.2. 
    /// </summary>
    public class cTestSequence_2 : aTestsequenceEd2
    {
        /// <summary>
        /// The constructor for the test sequence for test identifier C.2.
        /// </summary>
        /// <param name="p">The part number of the main test, for which the testsequence is prepared.</param>
        /// <param name="parent">The test as prepared by the protocol handler specific preparation routines.</param>
        /// <param name="overlying_node">The overlying test.</param>
        public cTestSequence_2(string p, cObjectTree parent, aTestsequence overlying_node)
        {
            CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 
                0, 
                p, "2", "Receiver Bit Timing Thresholds", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);

            // This adds C.2.1 to C.2.6, the threshold searches that share ModificationExecute.
            subtests.Add(new cTestSequence_2_1(m_part, m_test_node, this));
            subtests.Add(new cTestSequence_2_2(m_part, m_test_node, this));
            subtests.Add(new cTestSequence_2_3(m_part, m_test_node, this));
            subtests.Add(new cTestSequence_2_4(m_part, m_test_node, this));
            subtests.Add(new cTestSequence_2_5(m_part, m_test_node, this));
            subtests.Add(new cTestSequence_2_6(m_part, m_test_node, this));
        }

        /// <summary>
        /// Executes the test sequence for test identifier C.2 as an overlying testsequence for the receiver bit timing thresholds.
        /// </summary>
        /// <exception cref="Exception">Error messages of all kinds of reasons.</exception>
        protected override void TestThread()
        {
        }

        /// <summary>
        /// Runs one receiver-timing try for the threshold search. modification_parameters must be {
        /// int phase index, int duration, aTestsequenceEd2 owner }; the direct casts throw on a
        /// missing element or a wrong type. A null array returns false before any frame is sent.
        /// </summary>
        internal static bool ModificationExecute( ref int number_of_executed, ref int number_of_ignored, ref int number_of_other_changes, params object[] modification_parameters )
        {
            if (modification_parameters == null)
                return false;

            int mod_phase_number = (int)modification_parameters[0];
            int mod_half = (int)modification_parameters[1];
            aTestsequenceEd2 testsequence = (aTestsequenceEd2)modification_parameters[2];

            List<int> modification_phase_numbers = new List<int>();
            // The list carries mod_half, not mod_phase_number, as the phase to modify;
            // mod_phase_number fills both the half and double duration slots, and the bus default
            // half-bit and double-half-bit times go into the other-phase slots.
            modification_phase_numbers.Add(mod_half);
            // DTR0 starts at 85 and the frame under test tries to set it to 170. A read-back of 85
            // means the device ignored the modified frame, 170 means it accepted it, and any other
            // value is counted as some other change.
            var answer = cGeneralSubTestsequences.BitLayerModificationTestViaDTR0(85, 170,
                    cGeneralSubTestsequences.eBitLayerModificationType.MOD_BIT_TIMING, new object[] { modification_phase_numbers, mod_phase_number, mod_phase_number,
                        cGlobal.m_global_102.halfBitTime, cGlobal.m_global_102.doubleHalfBitTime });
            // A null answer means the device could not be read back. Returning false leaves every
            // counter untouched, so the caller has to handle this try as a failed attempt and not
            // as an ignored one.
            if (answer == null)
                return false;
            else if (testsequence.EqualsValues(answer, 85))
                number_of_ignored++;
            else if (testsequence.EqualsValues(answer, 170))
                number_of_executed++;
            else
                number_of_other_changes++;
            // True only says that one try finished with a readable answer. Whether it counted as
            // executed, ignored or other is reported through the ref counters, which are
            // incremented and never reset here.
            return true;
        }
    }


    /// <summary>
    /// The test sequence for test identifier C.2.1. 
    /// </summary>
    public class cTestSequence_2_1 : aTestsequenceEd2
    {
        /// <summary>
        /// The constructor for the test sequence for test identifier C.2.1.
        /// </summary>
        /// <param name="p">The part number of the main test, for which the testsequence is prepared.</param>
        /// <param name="parent">The test as prepared by the protocol handler specific preparation routines.</param>
        /// <param name="overlying_node">The overlying test.</param>
        public cTestSequence_2_1(string p, cObjectTree parent, aTestsequence overlying_node)
        {
            CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 
                0, 
                p, "2.1", "Receiver Bit Timing Thresholds - Lower Threshold of First Halfbit", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);
        }

        /// <summary>
        /// Executes the test sequence for test identifier C.2.1. It determines the lower receiver threshold for the duration of the first halfbit.
        /// </summary>
        /// <exception cref="Exception">Error messages of all kinds of reasons.</exception>
        protected override void TestThread()
        {
            // This must be set before ThresholdDetermination runs, because the shared
            // sub-sequences report through this static field and not through a parameter.
            cGeneralSubTestsequences.current_test_sequence = this;

            // A device with internal BPS cannot be tested on this USART host. The test halts
            // early, before any frame is sent, and no threshold is looked for.
            if (m_global_102.internalBPS && HardwareType == eHardwareType.eHWT_PROBITLAB_HOST_USART)
            {
                UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes", 
                    "DUT's with internal BPS can not be tested with this test system", "No");
                return;
            }

            // This starts at 1 and is passed by ref, so ThresholdDetermination can move it on as
            // it raises messages.
            int number_of_failure_causing_messages = 1;

            // Min and Max put the interval in order whatever order the bounds are written in. Here
            // the range is 0.0 to 333.3 µs.
            var auto_lower_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Min(0.0, 333.3);
            var auto_upper_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Max(0.0, 333.3);
            var manual_lower_limit = 150;
            var manual_upper_limit = 250;
            var default_value = 500;
            int default_max_repeats_per_step = 10;

            // For editions below 2.0 this branch sets the same values as the defaults above, so
            // both editions use identical limits.
            if (cBasicTestsequenceParameters.m_used_edition < 2.0)
            {
                auto_lower_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Min(0.0, 333.3);
                auto_upper_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Max(0.0, 333.3);
                manual_lower_limit = 150;
                manual_upper_limit = 250;
                default_value = 500;
                default_max_repeats_per_step = 10;
            }

            cGeneralSubTestsequences.dModificationExecute one_try_method = cTestSequence_2.ModificationExecute;
            mySequenceControl2.DoAction("Determine the lower receiver threshold of first halfbit duration.");
            cGeneralSubTestsequences.ThresholdDetermination(one_try_method, "µs", default_value, default_max_repeats_per_step, cGlobal.m_default_duration_us_step,
                cGlobal.m_default_max_repeats_per_step, false, auto_lower_duration_interval_limit,
                auto_upper_duration_interval_limit, manual_lower_limit, manual_upper_limit, ref number_of_failure_causing_messages,
                new object[] { 0, this });
        }
    }


    /// <summary>
    /// The test sequence for test identifier C.2.2. 
    /// </summary>
    public class cTestSequence_2_2 : aTestsequenceEd2
    {
        /// <summary>
        /// The constructor for the test sequence for test identifier C.2.2.
        /// </summary>
        /// <param name="p">The part number of the main test, for which the testsequence is prepared.</param>
        /// <param name="parent">The test as prepared by the protocol handler specific preparation routines.</param>
        /// <param name="overlying_node">The overlying test sequence.</param>
        public cTestSequence_2_2(string p, cObjectTree parent, aTestsequence overlying_node)
        {
            CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 
                0, 
                p, "2.2", "Receiver Bit Timing Thresholds - Upper Threshold of First Halfbit", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);

        }

        /// <summary>
        /// Executes the test sequence for test identifier C.2.2. It determines the upper receiver threshold for the duration of the first halfbit.
        /// </summary>
        /// <exception cref="Exception">Error messages of all kinds of reasons.</exception>
        protected override void TestThread()
        {
            cGeneralSubTestsequences.current_test_sequence = this;

            if (m_global_102.internalBPS && HardwareType == eHardwareType.eHWT_PROBITLAB_HOST_USART)
            {
                UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes", 
                    "DUT's with internal BPS can not be tested with this test system", "No");
                return;
            }

            int number_of_failure_causing_messages = 1;

            // The range is 500.0 to 750.0 µs. Its mid point is 625, so the manual limits are 575
            // and 675.
            var auto_lower_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Min(750.0, 500.0);
            var auto_upper_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Max(750.0, 500.0);
            var manual_lower_limit = SupportLibrary.Numbers.cNumbers.Mid(auto_lower_duration_interval_limit, auto_upper_duration_interval_limit, 0) - 50.0;
            var manual_upper_limit = SupportLibrary.Numbers.cNumbers.Mid(auto_lower_duration_interval_limit, auto_upper_duration_interval_limit, 0) + 50.0;
            var default_value = 334;
            // For editions from 2.0 up this allows 1400 repeats per step; older editions below use
            // 1375.
            var default_max_repeats_per_step = 1400;

            if (cBasicTestsequenceParameters.m_used_edition < 2.0)
            {
                auto_lower_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Min(750.0, 500.0);
                auto_upper_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Max(750.0, 500.0);
                manual_lower_limit = SupportLibrary.Numbers.cNumbers.Mid(auto_lower_duration_interval_limit, auto_upper_duration_interval_limit, 0) - 50.0;
                manual_upper_limit = SupportLibrary.Numbers.cNumbers.Mid(auto_lower_duration_interval_limit, auto_upper_duration_interval_limit, 0) + 50.0;
                default_value = 334;
                default_max_repeats_per_step = 1375;
            }

            cGeneralSubTestsequences.dModificationExecute one_try_method = cTestSequence_2.ModificationExecute;
            mySequenceControl2.DoAction("Determine the upper receiver threshold of first halfbit duration.");
            cGeneralSubTestsequences.ThresholdDetermination(one_try_method, "µs", default_value, default_max_repeats_per_step, cGlobal.m_default_duration_us_step,
                cGlobal.m_default_max_repeats_per_step, false, auto_lower_duration_interval_limit,
                auto_upper_duration_interval_limit, manual_lower_limit, manual_upper_limit, ref number_of_failure_causing_messages,
                new object[] { 0, this });
        }
    }


    /// <summary>
    /// The test sequence for test identifier C.2.3. 
    /// </summary>
    public class cTestSequence_2_3 : aTestsequenceEd2
    {
        /// <summary>
        /// The constructor for the test sequence for test identifier C.2.3.
        /// </summary>
        /// <param name="p">The part number of the main test, for which the testsequence is prepared.</param>
        /// <param name="parent">The test as prepared by the protocol handler specific preparation routines.</param>
        /// <param name="overlying_node">The overlying test.</param>
        public cTestSequence_2_3(string p, cObjectTree parent, aTestsequence overlying_node)
        {
            CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 
                0, 
                p, "2.3", "Receiver Bit Timing Thresholds - Lower Threshold of Second Halfbit", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);

        }

        /// <summary>
        /// Executes the test sequence for test identifier C.2.3. It determines the lower receiver threshold for the 
        /// duration of the second halfbit.
        /// </summary>
        /// <exception cref="Exception">Error messages of any kind of reasons.</exception>
        protected override void TestThread()
        {
            cGeneralSubTestsequences.current_test_sequence = this;

            if (m_global_102.internalBPS && HardwareType == eHardwareType.eHWT_PROBITLAB_HOST_USART)
            {
                UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes", 
                    "DUT's with internal BPS can not be tested with this test system", "No");
                return;
            }

            int number_of_failure_causing_messages = 1;

            var auto_lower_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Min(0.0, 333.3);
            var auto_upper_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Max(0.0, 333.3);
            var manual_lower_limit = 150;
            var manual_upper_limit = 250;
            var default_value = 500;
            var default_max_repeats_per_step = 10;

            if (cBasicTestsequenceParameters.m_used_edition < 2.0)
            {
                auto_lower_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Min(0.0, 333.3);
                auto_upper_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Max(0.0, 333.3);
                manual_lower_limit = 150;
                manual_upper_limit = 250;
                default_value = 500;
                default_max_repeats_per_step = 10;
            }

            cGeneralSubTestsequences.dModificationExecute one_try_method = cTestSequence_2.ModificationExecute;
            mySequenceControl2.DoAction("Determine the lower receiver threshold of second halfbit duration.");
            cGeneralSubTestsequences.ThresholdDetermination(one_try_method, "µs", default_value, default_max_repeats_per_step, cGlobal.m_default_duration_us_step,
                cGlobal.m_default_max_repeats_per_step, false, auto_lower_duration_interval_limit,
                auto_upper_duration_interval_limit, manual_lower_limit, manual_upper_limit, ref number_of_failure_causing_messages,
                new object[] { 1, this });
        }
    }

    /// <summary>
    /// The test sequence for test identifier C.2.4. 
    /// </summary>
    public class cTestSequence_2_4 : aTestsequenceEd2
    {
        /// <summary>
        /// The constructor for the test sequence for test identifier C.2.4.
        /// </summary>
        /// <param name="p">The part number of the main test, for which the testsequence is prepared.</param>
        /// <param name="parent">The test as prepared by the protocol handler specific preparation routines.</param>
        /// <param name="overlying_node">The overlying test.</param>
        public cTestSequence_2_4(string p, cObjectTree parent, aTestsequence overlying_node)
        {
            CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 
                0, 
                p, "2.4", "Receiver Bit Timing Thresholds - Upper Threshold of Second Halfbit", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);

        }

        /// <summary>
        /// Executes the test sequence for test identifier C.2.4. It determines the upper receiver threshold for the 
        /// duration of the second halfbit.
        /// </summary>
        /// <exception cref="Exception">Error messages of any kind of reasons.</exception>
        protected override void TestThread()
        {
            cGeneralSubTestsequences.current_test_sequence = this;

            if (m_global_102.internalBPS && HardwareType == eHardwareType.eHWT_PROBITLAB_HOST_USART)
            {
                UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes", 
                    "DUT's with internal BPS can not be tested with this test system", "No");
                return;
            }

            int number_of_failure_causing_messages = 1;
            // The range is 500.0 to 666.7 µs. Its mid point is 583.35, so the manual limits are
            // 533.35 and 633.35.
            var auto_lower_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Min(666.7, 500.0);
            var auto_upper_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Max(666.7, 500.0);
            var manual_lower_limit = SupportLibrary.Numbers.cNumbers.Mid(auto_lower_duration_interval_limit, auto_upper_duration_interval_limit, 0) - 50.0;
            var manual_upper_limit = SupportLibrary.Numbers.cNumbers.Mid(auto_lower_duration_interval_limit, auto_upper_duration_interval_limit, 0) + 50.0;
            var default_value = 334;
            var default_max_repeats_per_step = 1000;

            if (cBasicTestsequenceParameters.m_used_edition < 2.0)
            {
                auto_lower_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Min(666.7, 500.0);
                auto_upper_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Max(666.7, 500.0);
                manual_lower_limit = SupportLibrary.Numbers.cNumbers.Mid(auto_lower_duration_interval_limit, auto_upper_duration_interval_limit, 0) - 50.0;
                manual_upper_limit = SupportLibrary.Numbers.cNumbers.Mid(auto_lower_duration_interval_limit, auto_upper_duration_interval_limit, 0) + 50.0;
                default_value = 334;
                default_max_repeats_per_step = 1000;
            }

            cGeneralSubTestsequences.dModificationExecute one_try_method = cTestSequence_2.ModificationExecute;
            mySequenceControl2.DoAction("Determine the upper receiver threshold of second halfbit duration.");
            cGeneralSubTestsequences.ThresholdDetermination(one_try_method, "µs", default_value, default_max_repeats_per_step, cGlobal.m_default_duration_us_step,
                cGlobal.m_default_max_repeats_per_step, false, auto_lower_duration_interval_limit,
                auto_upper_duration_interval_limit, manual_lower_limit, manual_upper_limit, ref number_of_failure_causing_messages,
                new object[] { 1, this });
        }
    }

    /// <summary>
    /// The test sequence for test identifier C.3.2. 
    /// </summary>
    public class cTestSequence_3_2 : aTestsequenceEd2
    {
        /// <summary>
        /// The constructor for the test sequence for test identifier C.3.2.
        /// </summary>
        /// <param name="p">The part number of the main test, for which the testsequence is prepared.</param>
        /// <param name="parent">The test as prepared by the protocol handler specific preparation routines.</param>
        /// <param name="overlying_node">The overlying test.</param>
        public cTestSequence_3_2(string p, cObjectTree parent, aTestsequence overlying_node)
        {
            CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 
                0, 
                p, "3.2", "Receiver Stop Condition Threshold - Stop Condition starts at beginning of Logical Bit", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);

        }

        /// <summary>
        /// Executes the test sequence for test identifier C.3.2. It determines the receiver threshold of stop condition starting at beginning of logical bit.
        /// </summary>
        /// <exception cref="Exception">Error messages of any kind of reasons.</exception>
        protected override void TestThread()
        {
            cGeneralSubTestsequences.current_test_sequence = this;

            if (m_global_102.internalBPS && HardwareType == eHardwareType.eHWT_PROBITLAB_HOST_USART)
            {
                UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes", 
                    "DUT's with internal BPS can not be tested with this test system", "No");
                return;
            }

            int number_of_failure_causing_messages = 1;

            // For edition 2.0 and later the range is 1400 to 2400 µs, with a mid point of 1900, so
            // the manual limits are 1850 and 1950.
            var auto_lower_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Min(1400.0, 2400.0);
            var auto_upper_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Max(1400.0, 2400.0);
            var manual_lower_limit = SupportLibrary.Numbers.cNumbers.Mid(auto_lower_duration_interval_limit, auto_upper_duration_interval_limit, 0) - 50.0;
            var manual_upper_limit = SupportLibrary.Numbers.cNumbers.Mid(auto_lower_duration_interval_limit, auto_upper_duration_interval_limit, 0) + 50.0;
            var default_value = 3000;
            var default_max_repeats_per_step = 750;

            if (cBasicTestsequenceParameters.m_used_edition < 2.0)
            {
                // Editions below 2.0 use a narrower range of 1375 to 1500 µs. The manual limits
                // 1425 and 1475 are fixed values, not worked out from the mid point.
                auto_lower_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Min(1375.0, 1500.0);
                auto_upper_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Max(1375.0, 1500.0);
                manual_lower_limit = 1425;
                manual_upper_limit = 1475;
                default_value = 3000;
                default_max_repeats_per_step = 750;
            }

            // This uses the method of cTestSequence_3. 170 is passed as the first extra parameter,
            // followed by this sequence.
            cGeneralSubTestsequences.dModificationExecute one_try_method = cTestSequence_3.ModificationExecute;
            mySequenceControl2.DoAction("Determine the receiver threshold of stop condition starting at beginning of logical bit.");
            cGeneralSubTestsequences.ThresholdDetermination(one_try_method, "µs", default_value, default_max_repeats_per_step, cGlobal.m_default_duration_us_step,
                cGlobal.m_default_max_repeats_per_step, false, auto_lower_duration_interval_limit,
                auto_upper_duration_interval_limit, manual_lower_limit, manual_upper_limit, ref number_of_failure_causing_messages,
                new object[] { 170, this});
        }
    }

    /// <summary>
    /// The test sequence for test identifier C.4. It determines the receiver threshold for the minimum recovery time.
    /// </summary>
    public class cTestSequence_4 : aTestsequenceEd2
    {
        /// <summary>
        /// The constructor of the sequence for test identifier C.4.
        /// </summary>
        /// <param name="p">The part number of the main test, for which the testsequence is prepared.</param>
        /// <param name="parent">The test as prepared by the protocol handler specific preparation routines.</param>
        /// <param name="overlying_node">The overlying node.</param>
        public cTestSequence_4(string p, cObjectTree parent, aTestsequence overlying_node)
        {
            CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 
                0, 
                p, "4", "Receiver Recovery Time Threshold - Frame Start after Bit Violation", parent,
                cTestparameters.m_testparameters, cGlobal.m_global_102);
        }

        /// <summary>
        /// Executes the test sequence for test identifier C.4. It determines the receiver threshold for the minimum recovery time before a frame start.
        /// </summary>
        /// <exception cref="Exception">Error messages of all kinds of reasons.</exception>
        protected override void TestThread()
        {
            cGeneralSubTestsequences.current_test_sequence = this;

            if (m_global_102.internalBPS && HardwareType == eHardwareType.eHWT_PROBITLAB_HOST_USART)
            {
                UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes", 
                    "DUT's with internal BPS can not be tested with this test system", "No");
                return;
            }

            int number_of_failure_causing_messages = 1;
            var auto_lower_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Min(1400.0, 2400.0);
            var auto_upper_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Max(1400.0, 2400.0);
            var manual_lower_limit = SupportLibrary.Numbers.cNumbers.Mid(auto_lower_duration_interval_limit, auto_upper_duration_interval_limit, 0) - 50.0;
            var manual_upper_limit = SupportLibrary.Numbers.cNumbers.Mid(auto_lower_duration_interval_limit, auto_upper_duration_interval_limit, 0) + 50.0;
            var default_value = 3000;
            var default_max_repeats_per_step = 10;

            if (cBasicTestsequenceParameters.m_used_edition < 2.0)
            {
                // Editions below 2.0 use 1530 to 1870 µs. The mid point is 1700, so the manual
                // limits are 1650 and 1750.
                auto_lower_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Min(1530.0, 1870.0);
                auto_upper_duration_interval_limit = SupportLibrary.Numbers.cNumbers.Max(1530.0, 1870.0);
                manual_lower_limit = SupportLibrary.Numbers.cNumbers.Mid(auto_lower_duration_interval_limit, auto_upper_duration_interval_limit, 0) - 50.0;
                manual_upper_limit = SupportLibrary.Numbers.cNumbers.Mid(auto_lower_duration_interval_limit, auto_upper_duration_interval_limit, 0) + 50.0;
                default_value = 3000;
                default_max_repeats_per_step = 10;
            }

            // This binds to the instance method of this class, not to the shared static one. No
            // extra parameter array is given to the search.
            cGeneralSubTestsequences.dModificationExecute one_try_method = ModificationExecute;
            mySequenceControl2.DoAction("Determine the receiver threshold of recovery time before starting frame.");
            cGeneralSubTestsequences.ThresholdDetermination(one_try_method, "µs", default_value, default_max_repeats_per_step, cGlobal.m_default_duration_us_step,
                cGlobal.m_default_max_repeats_per_step, false, auto_lower_duration_interval_limit,
                auto_upper_duration_interval_limit, manual_lower_limit, manual_upper_limit, ref number_of_failure_causing_messages);
        }

        /// <summary>
        /// One modification test.
        /// </summary>
        /// <param name="number_of_executed">The output containing the number of executed modifications.</param>
        /// <param name="number_of_ignored">The output containing the number of ignored modifications.</param>
        /// <param name="number_of_other_changes">The output containing the number of other executions.</param>
        /// <param name="modification_parameters">The input parameters as an object array.</param>
        /// <returns>True, if test was executed as expected, otherwise false.</returns>
        private bool ModificationExecute(ref int number_of_executed, ref int number_of_ignored, ref int number_of_other_changes, params object[] modification_parameters)
        {
            if (modification_parameters == null)
                return false;

            // This is the recovery duration under test, supplied by the threshold search as
            // element 0. This sequence passes no extra parameter array of its own.
            int modification_duration = (int)modification_parameters[0];

            // This is the DTR0 value the frame after the violation carries, sent as a duration
            // parameter of the violation. It is three half-bit times, so with a half-bit time of
            // 417 it comes to 1251.
            int default_dtr0 = 3 * cGlobal.m_global_102.halfBitTime;
            int modified_dtr0 = 85;
            int default_dtr0_for_software_check = 170;

            // The read-back logic is turned around compared with the timing tries: 85 is the value
            // expected if the device ignores the frame, and 170 if it takes it.
            var answer = cGeneralSubTestsequences.BitLayerModificationTestViaDTR0(modified_dtr0, default_dtr0_for_software_check,
                    cGeneralSubTestsequences.eBitLayerModificationType.MOD_PRE_FRAME_VIOLATION, new object[] { modification_duration, default_dtr0, 
                        1, cGlobal.m_global_102.halfBitTime, cGlobal.m_global_102.doubleHalfBitTime });
            // The counters are handled the same way as in cTestSequence_2.ModificationExecute, so
            // the threshold search can treat both methods alike.
            if (answer == null)
                return false;
            else if (EqualsValues(answer, modified_dtr0))
                number_of_ignored++;
            else if (EqualsValues(answer, default_dtr0_for_software_check))
                number_of_executed++;
            else
                number_of_other_changes++;
            return true;
        }
    }
}
