using SolleVel.General;
using GeneralInterfaces;
using InterfacesEd2;



namespace SolleVel.Testsequences.BitLayer
{
    /// <summary>
    /// Receiver Stop Condition Threshold
    /// </summary>
    public class cTestSequence_3 : aTestsequenceEd2
    {
        /// <summary> constructor
        /// </summary>
        public cTestSequence_3(string p, cObjectTree parent, aTestsequence overlying_node)
            : base()
        {
            this.CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(),
                0, p, "3", "Receiver Stop Condition Threshold", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);

            // The subtests run in the order they are added: test 3.1, then test 3.2.
            this.subtests.Add(new cTestSequence_3_1(this.m_part, this.m_test_node, this));
            this.subtests.Add(new cTestSequence_3_2(this.m_part, this.m_test_node, this));
        }

        /// <summary> the sequence to execute
        /// </summary>
        protected override void TestThread()
        { }

        /// <summary>
        /// function performing a post frame violation modification with a shift of three HalfBitTimes
        /// and evaluating the value read back via DTR0.
        /// </summary>
        /// <param name="number_of_executed">increased each time a modification command was executed</param>
        /// <param name="number_of_ignored">increased each time a modification command was ignored by device</param>
        /// <param name="number_of_other_changes">increased each time an unexpected behaviour of device was detected</param>
        /// <param name="modification_parameters">{command address, new answer value, calling test sequence}</param>
        /// <returns>true - modification attempt was performed without a problem
        ///          false - modification attempt produced some communication problems</returns>
        internal static bool ModificationExecute(ref int number_of_executed, ref int number_of_ignored, ref int number_of_other_changes,
            object[] modification_parameters)
        {
            // A null parameter array counts as a failed attempt, not as a result.
            if (modification_parameters == null)
                return false;

            // The array must hold an int, an int and an aTestsequenceEd2 in that order, or the
            // casts throw.
            int modified_command_address = (int)modification_parameters[0];
            // The violation is shifted by three half-bit times after the frame.
            int shift_time = 3 * cGlobal.m_global_102.halfBitTime;
            // value stored in dtr0 before the modification
            int transmitted_value = 85; 
            int new_answer_value = (int)modification_parameters[1];
            aTestsequenceEd2 calling_test_sequence = (aTestsequenceEd2)modification_parameters[2];

            int? answer = cGeneralSubTestsequences.BitLayerModificationTestViaDTR0(transmitted_value, new_answer_value, cGeneralSubTestsequences.eBitLayerModificationType.MOD_POST_FRAME_VIOLATION, modified_command_address, shift_time, 1, cGlobal.m_global_102.halfBitTime, cGlobal.m_global_102.doubleHalfBitTime);
            // With no answer the outcome is unknown, so none of the counters is changed.
            if (!answer.HasValue)
                return false;

            // The ignored check comes first; if new_answer_value were also 85, every result would
            // be counted as ignored.
            if (calling_test_sequence.EqualsValues(answer, transmitted_value))
                number_of_ignored++;
            else if (calling_test_sequence.EqualsValues(answer, new_answer_value))
                number_of_executed++;
            else
                number_of_other_changes++;
            return true;
        }
	}
}
