/*
 * Provides shared helpers for the physical layer tests. They act on the sequence stored in
 * current_test_sequence, which each test sets at the start of its TestThread.
 * PhysicalLayerModificationTestViaDTR0 runs one trial: it writes a known DTR0, changes the
 * supply's low level, sends a second DTR0 write while that level is active, restores the level and
 * reads DTR0 back. ThresholdDetermination sweeps a level in fixed steps from an execute side
 * toward an ignore side and calls a delegate several times at each step. It finds where the device
 * stops executing every write and where it starts ignoring every write, and grades that range
 * against normative and recommended limits. The step and window helpers cover both sweep
 * directions.
 */
using System.Collections.Generic;
using InterfacesEd2;
using ProbitConstants.DALI.Constants2;
using SupportLibrary.Numbers;

namespace SolleVel.Testsequences
{
    internal static class cGeneralSubTestsequences
    {
        public enum ePhysicalLayerModificationType
        {
            MOD_LOW_LEVEL,
        }

        /// <summary>
        /// Every helper in this class uses whichever sequence was assigned last, so a test must set
        /// this field before calling them.
        /// </summary>
        public static aTestsequenceEd2 current_test_sequence;

        /// <summary>
        /// Returns the final DTR0 readback, or null when mod_type is not handled by the switch; in
        /// that case the low level is never changed. Element 0 of modification_parameters must be a
        /// boxed double holding the requested low level.
        /// </summary>
        public static int? PhysicalLayerModificationTestViaDTR0(int default_dtr0_value, int modified_dtr0_value, ePhysicalLayerModificationType mod_type, params object[] modification_parameters)
        {
            current_test_sequence.SendCommand(eDALICommand2.SET_TO_DTR0_16_81_SrcDst, default_dtr0_value);

            int? dtr0_feedback = current_test_sequence.SendCommand(eDALICommand2.REPORT_DTR0_16_8F_SrcDst);
            // A null reply also differs from the default under the lifted comparison, so a missing
            // answer leads to Halt as well.
            if (dtr0_feedback != default_dtr0_value)
            {
                current_test_sequence.Halt("answer != " + current_test_sequence.ValueStr(default_dtr0_value) + "?", "Yes", -1, "Setting DTR0 to default value failed. Further testing not possible.", "No");
            }

            int? current_dtr0 = null;

            switch (mod_type)
            {
                case ePhysicalLayerModificationType.MOD_LOW_LEVEL:
                    {
                        double low_level = (double)modification_parameters[0];
                        // Clip is given the bounds 22.5 and -6.5. The value after clipping is the
                        // one that is applied and shown in the action text.
                        cNumbers.Clip(ref low_level, 22.5, -6.5);
                        current_test_sequence.mySequenceControl2.DoAction("Set transmitter low level to " + low_level.ToString() + "V", eDoActions.SET_BPS_LOW_LEVEL, low_level);
                        break;
                    }
                default:
                    return current_dtr0;
            }

            // This write is built and sent as a session, not through SendCommand. The wait that
            // follows comes before the level is restored, so the frame goes out while the changed
            // low level is active.
            cCommandElement2 ce = new cCommandElement2(eDALICommand2.SET_TO_DTR0_16_81_SrcDst, modified_dtr0_value);
            current_test_sequence.BuildCommandToSession(ce);
            current_test_sequence.SendBuildedSession(ce);
            current_test_sequence.WaitHidden(500);

            // The level argument is a one-element array whose element is null, and the action text
            // describes this as the default level. The level is restored before the readback, so
            // the reply is sent under the normal level.
            current_test_sequence.mySequenceControl2.DoAction("Set to default transmitter low level", eDoActions.SET_BPS_LOW_LEVEL, new object[1]);
            current_test_sequence.WaitHidden(100);

            current_dtr0 = current_test_sequence.SendCommand(eDALICommand2.REPORT_DTR0_16_8F_SrcDst);
            return current_dtr0;
        }

        public delegate bool dModificationExecute(ref int number_of_executed, ref int number_of_ignored, ref int number_of_other_changes, object[] modification_parameters);

        /// <summary>
        /// An example with execute_side 0, ignore_side 16, a step of 0.5 and 3 repeats. At 7.0 V
        /// all three writes are executed, and at 7.5 V only two are, so full_executed_th becomes
        /// 7.0. At 8.0 V all three are ignored and every later step is ignored too, so
        /// full_ignored_th is 8.0 and the result is [7V..8V]. That lies within 6.5–9.5 V, but 7.0
        /// is below the recommended 7.5 V, so the outcome is a Warning. The sweep includes
        /// ignore_side itself.
        /// </summary>
        public static void ThresholdDetermination(dModificationExecute modification_execute_function, string unit, double execute_side, double ignore_side, double step, int? round_digits, int max_repeats_per_step, bool include_border_to_normativ_ok, double normative_min, double normative_max, double recommended_min, double recommended_max, ref int msg_index, params object[] additional_modification_parameters)
        {
            double current = execute_side;
            double? full_executed_th = null;
            double? full_ignored_th = null;
            bool some_unexpected_behaviour = false;

            while (IsStepInsideOfWindow(execute_side, ignore_side, current))
            {
                int number_of_executed = 0;
                int number_of_ignored = 0;
                int number_of_other_changes = 0;

                List<object> para = new List<object>();
                para.Add(current);
                // The extra parameters are appended after the current level, so the delegate
                // always finds the level at index 0.
                if (!(additional_modification_parameters is null))
                {
                    foreach (object o in additional_modification_parameters) { para.Add(o); }
                }

                // Each failed repeat reports its own Error at msg_index, so several errors can
                // share one index.
                for (int i = 0; i < max_repeats_per_step; i++)
                {
                    bool retval = modification_execute_function(ref number_of_executed, ref number_of_ignored, ref number_of_other_changes, para.ToArray());
                    if (!retval)
                    {
                        some_unexpected_behaviour = true;
                        current_test_sequence.Error("Communication with DUT possible?", "No", msg_index, "An unexpected behaviour of DUT was detected.", "Yes");
                    }
                }

                // This is set only once, at the first step where not every repeat was executed,
                // and it records the step before it. If the very first step already fails, the
                // value lies outside the window, for example -0.5 when the sweep goes upward from
                // 0. DeterminationFailed then reports this.
                if (!full_executed_th.HasValue && number_of_executed != max_repeats_per_step)
                {
                    full_executed_th = GetPreviousStep(execute_side, ignore_side, current, step, round_digits);
                }

                // This ends up holding the start of the last run of fully ignored steps. A later
                // step that is not fully ignored clears it, and the next fully ignored step sets
                // it again. If the final step is not fully ignored, it stays null and the
                // determination fails.
                if (!full_ignored_th.HasValue)
                {
                    if (number_of_ignored == max_repeats_per_step)
                    {
                        full_ignored_th = current;
                    }
                }
                else
                {
                    if (number_of_ignored != max_repeats_per_step)
                    {
                        full_ignored_th = null; //special case where the changes last a bit longer then allowed
                    }
                }

                current = GetNextStep(execute_side, ignore_side, current, step, round_digits);
            }

            // Unexpected behaviour takes priority, so in that case no threshold range is reported
            // at all.
            if (some_unexpected_behaviour)
            {
                current_test_sequence.Error("Receiver threshold determination process ok?", "No", msg_index + 1, "The determination of receiver threshold failed. An unexpected behaviour of the DUT was detected.", "Yes");
            }
            else
            {
                if (DeterminationFailed(execute_side, ignore_side, full_executed_th, full_ignored_th))
                {
                    string description = "Receiver threshold determination";
                    string result = "threshold = n.a.";
                    string normativ = "The determination of receiver threshold failed. Maybe the threshold is outside of the tested window of " + execute_side.ToString() + unit + " and " + ignore_side.ToString() + unit + ".";
                    string recommendation = "";
                    current_test_sequence.Error(description, result, msg_index + 2, normativ, recommendation);
                }
                else
                {
                    bool normativ_ok = false;
                    bool recommend_ok = false;

                    // Both thresholds are non-null here because DeterminationFailed has ruled out
                    // null. recommend_ok can only become true when both values also lie within the
                    // normative limits, borders included.
                    if ((normative_min <= full_ignored_th) && (full_ignored_th <= normative_max) && (normative_min <= full_executed_th) && (full_executed_th <= normative_max))
                    {
                        if (include_border_to_normativ_ok)
                        {
                            normativ_ok = true;
                        }
                        else
                        {
                            // With the borders excluded, a threshold of exactly 6.5 or 9.5 is not
                            // normative ok.
                            if ((normative_min < full_ignored_th) && (full_ignored_th < normative_max) && (normative_min < full_executed_th) && (full_executed_th.Value < normative_max))
                            {
                                normativ_ok = true;
                            }
                        }

                        if ((recommended_min <= full_ignored_th) && (full_ignored_th <= recommended_max) && (recommended_min <= full_executed_th) && (full_executed_th <= recommended_max))
                        {
                            recommend_ok = true;
                        }
                    }


                    // The two values are ordered so the lower one is shown first in either sweep
                    // direction. For example, a downward sweep that gives an executed value of 8.0
                    // and an ignored value of 7.0 is shown as [7..8].
                    double result_min = full_executed_th.Value;
                    double result_max = full_ignored_th.Value;
                    if (result_min > result_max)
                    {
                        result_min = full_ignored_th.Value;
                        result_max = full_executed_th.Value;
                    }

                    string description = "Receiver threshold determination";
                    string result = "threshold = [" + result_min.ToString() + unit + ".." + result_max.ToString() + unit + "]";
                    string normativ = "at least [" + normative_min.ToString() + unit + ".." + normative_max.ToString() + unit + "] but recommened [" + recommended_min.ToString() + unit + ".." + recommended_max.ToString() + unit + "]";

                    // Reversed brackets mark that the normative borders themselves do not count.
                    if (!include_border_to_normativ_ok)
                    {
                        normativ = "at least ]" + normative_min.ToString() + unit + ".." + normative_max.ToString() + unit + "[ but recommened [" + recommended_min.ToString() + unit + ".." + recommended_max.ToString() + unit + "]";
                    }

                    if (normativ_ok)
                    {
                        if (recommend_ok)
                        {
                            string comment_ok = "The receiver threshold is inside the normative and recommended limits.";
                            current_test_sequence.Report(description, result, msg_index + 3, comment_ok, normativ);
                        }
                        else
                        {
                            string comment_ok = "The receiver threshold is inside the normative limits but it is recommended to stay within the recommended limits.";
                            current_test_sequence.Warning(description, result, msg_index + 3, comment_ok, normativ);
                        }
                    }
                    else
                    {
                        string comment_ok = "The receiver threshold is not inside the normative limits.";
                        current_test_sequence.Error(description, result, msg_index + 3, comment_ok, normativ);
                    }
                }
            }

            // The index always advances by 4, covering the per-trial errors at msg_index,
            // unexpected behaviour at +1, failed determination at +2 and the result at +3.
            msg_index = msg_index + 4;
        }

        /// <summary>
        /// A step is inside the window when it has not passed ignore_side, and ignore_side itself
        /// is included. The execute side is not checked because the sweep starts there and moves
        /// only away from it. When the two sides are equal, the sweep counts as downward and runs a
        /// single step.
        /// </summary>
        private static bool IsStepInsideOfWindow(double execute_side, double ignore_side, double current)
        {
            if (execute_side >= ignore_side)
            {
                if (current < ignore_side)
                {
                    return false;
                }
            }
            else
            {
                if (current > ignore_side)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Moves one step toward ignore_side: down when execute_side &gt;= ignore_side, otherwise
        /// up. When round_digits is given, the result is passed through cNumbers.Round with that
        /// many digits.
        /// </summary>
        private static double GetNextStep(double execute_side, double ignore_side, double current, double step, int? round_digits)
        {
            if (execute_side >= ignore_side)
            {
                if (!round_digits.HasValue)
                {
                    return current - step;
                }
                else
                {
                    return cNumbers.Round(current - step, round_digits.Value);
                }
            }
            else
            {
                if (!round_digits.HasValue)
                {
                    return current + step;
                }
                else
                {
                    return cNumbers.Round(current + step, round_digits.Value);
                }
            }
        }

        /// <summary>
        /// This mirrors GetNextStep and returns the step one back toward execute_side.
        /// ThresholdDetermination uses it to record the last step that was fully executed.
        /// </summary>
        private static double GetPreviousStep(double execute_side, double ignore_side, double current, double step, int? round_digits)
        {
            if (execute_side >= ignore_side)
            {
                if (!round_digits.HasValue)
                {
                    return current + step;
                }
                else
                {
                    return cNumbers.Round(current + step, round_digits.Value);
                }
            }
            else
            {
                if (!round_digits.HasValue)
                {
                    return current - step;
                }
                else
                {
                    return cNumbers.Round(current - step, round_digits.Value);
                }
            }
        }

        /// <summary>
        /// The determination fails when either threshold is missing, or when the executed threshold
        /// lies beyond execute_side. The latter happens when the first step of the sweep was
        /// already not fully executed.
        /// </summary>
        private static bool DeterminationFailed(double execute_side, double ignore_side, double? full_executed_threshold, double? full_ignored_threshold)
        {
            if (execute_side >= ignore_side)
            {
                return (full_executed_threshold > execute_side) || (!full_executed_threshold.HasValue) || (!full_ignored_threshold.HasValue);
            }
            else
            {
                return (full_executed_threshold < execute_side) || (!full_executed_threshold.HasValue) || (!full_ignored_threshold.HasValue);
            }
        }
    }
}
