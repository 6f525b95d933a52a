/*
 * Finds the receiver voltage threshold by sweeping the supply's low level from 0 V to 16 V. At
 * each level it checks whether the device still accepts a DTR0 write sent while that level is
 * applied. The sweep, the repeats per step and the grading against the normative range of 6.5–9.5
 * V and the recommended range of 7.5–8.5 V are done by
 * cGeneralSubTestsequences.ThresholdDetermination. That method calls ModificationExecute once for
 * every repeat at every step. The borders count as normative because true is passed for
 * include_border_to_normativ_ok.
 */
using System;
using GeneralInterfaces;
using InterfacesEd2;
using SolleVel.General;

namespace SolleVel.Testsequences.PhysicalLayer
{
    public class cTestSequence_2 : aTestsequenceEd2
    {
        public cTestSequence_2(string p, cObjectTree parent, aTestsequence overlying_node)
        {
            CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 0, p, "2", "Receiver voltage threshold ", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);
        }

        protected override void TestThread()
        {
            cGeneralSubTestsequences.current_test_sequence = this;

            if (m_global_102.internalBPS && HardwareType == eHardwareType._Lab)
            {
                UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes", "DUT's with internal BPS can not be tested with this test system", "No");
                return;
            }

            // This index is passed by ref, and ThresholdDetermination uses and advances it by
            // four.
            int next_msg_index = 1;
            double normative_th_min = 6.5; // V
            double normative_th_max = 9.5; // V
            double recommend_th_min = 7.5; // V
            double recommend_th_max = 8.5; // V
            double voltage_start = 0; // V
            double voltage_stop = 16; // V

            // ThresholdDetermination calls this delegate and puts the current sweep level at
            // element 0 of modification_parameters.
            cGeneralSubTestsequences.dModificationExecute d_mod_fct = ModificationExecute;

            mySequenceControl2.DoAction("Determine the receiver threshold voltage.", eDoActions.INFO, Array.Empty<object>());

            cGeneralSubTestsequences.ThresholdDetermination(d_mod_fct, "V", voltage_start, voltage_stop, cGlobal.m_default_voltage_step, 1, cGlobal.m_default_max_repeats_per_step, true,
                                                            normative_th_min, normative_th_max, recommend_th_min, recommend_th_max,
                                                            ref next_msg_index,
                                                            Array.Empty<object>());
        }

        /// <summary>
        /// Classifies one trial by the DTR0 readback. A value of 85 means the write was ignored,
        /// 170 means it was executed, and any other value counts as another change. The method
        /// returns false when the parameters are null or no DTR0 value came back, and the caller
        /// reports that as unexpected behaviour. Element 0 must be a boxed double, because a boxed
        /// int would fail the cast.
        /// </summary>
        private bool ModificationExecute(ref int number_of_executed, ref int number_of_ignored, ref int number_of_other_changes, object[] modification_parameters)
        {
            const int default_dtr0 = 85; //byte
            const int modified_dtr0 = 170; //byte

            if (modification_parameters is null)
            {
                return false;
            }

            double new_level = (double)modification_parameters[0];
            int? dtr0;

            dtr0 = cGeneralSubTestsequences.PhysicalLayerModificationTestViaDTR0(default_dtr0, modified_dtr0, cGeneralSubTestsequences.ePhysicalLayerModificationType.MOD_LOW_LEVEL, new_level);
            if (!dtr0.HasValue)
            {
                return false;
            }

            // Exactly one counter is increased per successful trial. ThresholdDetermination
            // compares these counts with the number of repeats to decide whether a step was fully
            // executed or fully ignored.
            if (EqualsValues(dtr0, default_dtr0)) { number_of_ignored++; }
            else if (EqualsValues(dtr0, modified_dtr0)) { number_of_executed++; }
            else { number_of_other_changes++; }

            return true;
        }
    }
}
