/*
 * Runs DALI bit-layer tests through the shared current_test_sequence. A default value is written
 * to DTR0 and read back. A DTR0 frame carrying a second value is then sent in an altered form:
 * another bus rate, changed half-bit timings, or extra low pulses before or after the frame. A
 * DTR0 query built into the same session returns what the device kept. The altered frames come
 * from GetSimplifiedWaveForm, which turns a preprocessed frame into signed half-bit phase counts
 * that are then encoded as 16-bit timing words. ThresholdDetermination sweeps one value from an
 * execute side toward an ignore side, calls a caller-supplied delegate repeatedly per step, and
 * reports the range between the fully executed and fully ignored steps against normative and
 * recommended limits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.DALI.Helper2;
using InterfacesEd2;
using SupportLibrary.Numbers;
using ProbitConstants.DALI.Timings2;

namespace SolleVel.Testsequences.BitLayer
{
    /// <summary>
    /// Holds no state besides current_test_sequence, so every helper acts on whichever sequence was
    /// last assigned to it.
    /// </summary>
    static class cGeneralSubTestsequences
    {
        /// <summary>
        /// Every method here sends, builds and reports through this sequence. It is static and
        /// shared, so assigning another sequence redirects all later calls, and it must not be null
        /// when a method that uses it runs.
        /// </summary>
        public static aTestsequenceEd2 current_test_sequence;

        /// <summary>
        /// Returns the DTR0 query response after the modified transmission, or null for an unknown
        /// mod_type. A caller can compare it with modified_dtr0_value and default_dtr0_value to see
        /// whether the altered frame was taken or ignored. modification_parameters are read by
        /// position and cast without checks, so their count and types must match each case's
        /// comment, or a cast or index exception follows.
        /// </summary>
        public static int? BitLayerModificationTestViaDTR0(int default_dtr0_value, int modified_dtr0_value, eBitLayerModificationType mod_type, params object[] modification_parameters)
        {
            // Writing a known default first means that reading back default_dtr0_value later shows
            // the altered frame was not taken, rather than showing a leftover value.
            current_test_sequence.SendCommand(eDALICommand2.DTR0, default_dtr0_value);

            int? response = current_test_sequence.SendCommand(eDALICommand2.QueryContent_DTR0);
            // A null response also compares unequal here, so a missing answer is reported through
            // Halt as well.
            if (response != default_dtr0_value)
            {
                current_test_sequence.Halt(
                    "answer != " + current_test_sequence.ValueStr(default_dtr0_value) + "?",
                    "Yes", -1,
                    "Setting DTR0 to default value failed. Further testing not possible.",
                    "No");
            }
            
            // Stays null if mod_type matches none of the cases, and the method then returns that
            // null.
            int? ret = null;
            switch (mod_type)
            {
                case eBitLayerModificationType.MOD_TRANSMISSION_FREQUENCY: // double frequency
                    {
                        // Parameter 0 must be a boxed double; a boxed int would fail this unboxing
                        // cast.
                        double frequency = (double)modification_parameters[0];
                        // Keeps the frequency within the bounds 50 and 500000 Hz before it is
                        // applied.
                        cNumbers.Clip(ref frequency, 500000, 50);
                        // The two rate actions bracket only the DTR0 build, so the DTR0 frame is
                        // built at the altered rate and the query after it at the default rate.
                        // Both then go out in the one session that SendBuildedSession sends.
                        current_test_sequence.mySequenceControl2.DoAction("Set transmission frequency to " + frequency + "Hz", eDoActions.SET_BUS_TRANSMISSION_RATE, frequency);
                        cCommandElement2 dtr0 = new cCommandElement2(eDALICommand2.DTR0, modified_dtr0_value);
                        current_test_sequence.BuildCommandToSession(dtr0);
                        // Passing an array that holds null selects the default rate again before
                        // the query is built; if this came after the query build, the query would
                        // also use the altered rate.
                        current_test_sequence.mySequenceControl2.DoAction("Set to default transmission frequency", eDoActions.SET_BUS_TRANSMISSION_RATE, new object[] { null });
                        cCommandElement2 cmd = new cCommandElement2(eDALICommand2.QueryContent_DTR0);
                        // Appends to the buffer that already holds the DTR0 frame; clearing it
                        // here would drop that frame from the session.
                        current_test_sequence.BuildCommandToSession(cmd, clear_buffer_before_build: false);
                        ret = current_test_sequence.SendBuildedSession(cmd);
                        break;
                    }
                case eBitLayerModificationType.MOD_BIT_TIMING: // List<int> selected_phases, int us_half_bit, int us_double_bit, int us_half_bit_default, int us_double_bit_default
                    {
                        // VbusHigh is used below as the divisor that splits each edge time into
                        // two shares.
                        double bus_voltage = cGlobal.m_global_102.VbusHigh;
                        // selected_phases may be null, which leaves every phase at the default
                        // lengths. Its entries are zero-based indexes into the aggregated phase
                        // list built further down.
                        List<int> selected_phases = (List<int>)modification_parameters[0];
                        int us_half_bit = (int)modification_parameters[1];
                        // Each duration is clipped to 1..32767 so that it fits the 15 duration
                        // bits of a timing word and never reaches bit 15, which carries the level.
                        cNumbers.Clip(ref us_half_bit, 32767, 1);
                        int us_double_bit = (int)modification_parameters[2];
                        cNumbers.Clip(ref us_double_bit, 32767, 1);
                        int us_half_bit_default = (int)modification_parameters[3];
                        cNumbers.Clip(ref us_half_bit_default, 32767, 1);
                        int us_double_bit_default = (int)modification_parameters[4];
                        cNumbers.Clip(ref us_double_bit_default, 32767, 1);

                        // Rise and fall times come from the same shared global settings as
                        // VbusHigh.
                        int rise_v = cGlobal.m_global_102.riseTime;
                        int fall_v = cGlobal.m_global_102.fallTime;
                        int rise_t = rise_v * 125 / 100; // 25 % more time to rise - to build in an additional delay if a pulse end marks a phase end
                        int fall_t = fall_v * 125 / 100; // 25 % more time to fall - to build in an additional delay if a pulse end marks a phase end
                        // Clipping also keeps the stretched edge times inside the 15-bit duration
                        // field.
                        cNumbers.Clip(ref rise_t, 32767, 1);
                        cNumbers.Clip(ref fall_t, 32767, 1);
                        // Each edge time is split by the ratio 8 / VbusHigh: the first share is
                        // rounded away from zero and the rest forms the second share. With rise_v
                        // 8, fall_v 16 and VbusHigh 16, rise_t is 10 and fall_t is 20, giving
                        // rise_delay_1 5 and fall_delay_1 10. That makes delay_on_pulse 15 and
                        // delay_on_space 5 + 10 = 15.
                        int rise_delay_1 = Convert.ToInt32(Math.Round((rise_t * (8d / bus_voltage)), MidpointRounding.AwayFromZero));
                        int fall_delay_1 = Convert.ToInt32(Math.Round((fall_t * (8d / bus_voltage)), MidpointRounding.AwayFromZero));
                        int rise_delay_2 = rise_t - rise_delay_1;
                        int fall_delay_2 = fall_t - fall_delay_1;
                        // These two sums are subtracted from the requested low and high phase
                        // lengths in the timing loop below.
                        int delay_on_pulse = rise_delay_1 + fall_delay_1;
                        int delay_on_space = rise_delay_2 + fall_delay_2;

                        // Builds the text for the action log. Phase indexes are shown one-based,
                        // so index 0 reads "phase 1".
                        string phases_string = "no phases";
                        if (selected_phases != null)
                        {
                            phases_string = "";
                            for (int i = 0; i < selected_phases.Count; i++)
                            {
                                if (i > 0)
                                {
                                    phases_string += ", ";
                                }
                                phases_string += "phase " + (selected_phases[i] + 1).ToString();
                            }
                        }
                        current_test_sequence.mySequenceControl2.DoAction(
                            "Apply bit phase modifications to DTR0 command with modification @ " + phases_string
                                + " with halfbit = " + us_half_bit + "µs or double halfbit = " + us_double_bit + "µs. " +
                            "Other phases are applied with halfbit = " + us_half_bit_default + "µs and double halfbit = " + us_double_bit_default + "µs.",
                                eDoActions.NO_ACTION);
                        cCommandElement2 dtr0 = new cCommandElement2(eDALICommand2.DTR0, modified_dtr0_value);

                        uint pp_frame = 0;
                        int pp_number_of_bits = 0;
                        // PreProcessCommand takes dtr0 by reference. If no preprocessed data
                        // results, the frame stays 0 with 0 bits, and GetSimplifiedWaveForm then
                        // returns only the start-bit phases -1, 1.
                        cDALIHelper2.PreProcessCommand(ref dtr0, current_test_sequence.mySequenceControl2.GetStandardAddress2());
                        if (dtr0.m_preprocessed_data != null)
                        {
                            pp_frame = (uint)dtr0.m_preprocessed_data.m_frame;
                            pp_number_of_bits = dtr0.m_preprocessed_data.m_frame_size;
                        }
                        // Aggregated phases without the stop condition. Negative entries are low
                        // levels and positive entries high levels; a magnitude of 2 marks a double
                        // half-bit.
                        List<int> phases = GetSimplifiedWaveForm(pp_frame, pp_number_of_bits, true, false);

                        // sample_high leaves bit 15 clear and is used for the low level after a
                        // fall; sample_low sets bit 15 and is used for the high level after a
                        // rise.
                        ushort sample_high = 0;
                        ushort sample_low = 1 << 15;

                        List<ushort> timings = new List<ushort>();
                        for (int i = 0; i < phases.Count; i++)
                        {
                            // A phase is modified if any entry of selected_phases equals its
                            // index. Indexes at or beyond the phase count never match.
                            bool modify_this_phase = false;
                            if (selected_phases != null)
                            {
                                for (int j = 0; j < selected_phases.Count; j++)
                                {
                                    if (selected_phases[j] == i)
                                    {
                                        modify_this_phase = true;
                                    }
                                }
                            }

                            int delay = 1;
                            if (modify_this_phase)
                            {
                                delay = us_half_bit;
                                // A magnitude of 2 or more takes the double half-bit length; a
                                // magnitude of 1 takes the half-bit length.
                                if (phases[i] <= -2 || phases[i] >= 2)
                                {
                                    delay = us_double_bit; 
                                }
                            }
                            else
                            {
                                delay = us_half_bit_default;
                                if (phases[i] <= -2 || phases[i] >= 2)
                                {
                                    delay = us_double_bit_default; 
                                }
                            }

                            // Each phase becomes two words: the edge time at the new level, then
                            // the requested length minus that level's edge share, clipped so it
                            // never drops below 1 or leaves the 15-bit field. For example, with
                            // delay_on_pulse 15 a low half bit of 417 gives fall_t followed by
                            // 402.
                            if (phases[i] < 0)
                            {
                                timings.Add((ushort)(fall_t | sample_high));
                                delay -= delay_on_pulse;
                                cNumbers.Clip(ref delay, 32767, 1);
                                timings.Add((ushort)(delay | sample_high));
                            }
                            else
                            {
                                timings.Add((ushort)(rise_t | sample_low));
                                delay -= delay_on_space;
                                cNumbers.Clip(ref delay, 32767, 1);
                                timings.Add((ushort)(delay | sample_low));
                            }
                        }
                        // Closes the frame: after a final low phase a rise edge returns the bus
                        // high; after a final high phase only delay_on_space is added. phases
                        // always holds at least the two start-bit entries here, so the last index
                        // is valid.
                        if (phases[phases.Count - 1] < 0)
                        {
                            timings.Add((ushort)(rise_t | sample_low));
                        }
                        else
                        {
                            timings.Add((ushort)(delay_on_space | sample_low));
                        }
                        // The rounded recommended settling time is appended at the high level, so
                        // the bus rests before the query that follows in the same session.
                        ushort recommeded_settling_time = Convert.ToUInt16(Math.Round(cDALITimings2.GetRecommendedSettlingTime()));
                        timings.Add((ushort)(recommeded_settling_time | sample_low));
                        // The timing words make up the modified DTR0 frame in the session. The
                        // query appended next, without clearing the buffer, follows it in the same
                        // send.
                        current_test_sequence.BuildTimingToSession(timings, true, "Send modified DTR0 command with value = " + current_test_sequence.ValueStr(modified_dtr0_value) + ".");
                        cCommandElement2 cmd = new cCommandElement2(eDALICommand2.QueryContent_DTR0);
                        current_test_sequence.BuildCommandToSession(cmd, clear_buffer_before_build: false);
                        ret = current_test_sequence.SendBuildedSession(cmd);
                        break;
                    }
                // Sends an optional low pulse of post_stop_low_time framed by high periods of
                // phase_0_half_bit, then an optional high recovery_time, then the DTR0 frame with
                // uniform phase timings. recovery_time and post_stop_low_time are not clipped
                // first; zero or negative values leave their part out.
                case eBitLayerModificationType.MOD_PRE_FRAME_VIOLATION: // recovery_time, post_stop_low_time, phase_0_half_bit, phase_n_half_bit, phase_n_double_bit
                    {
                        double bus_voltage = cGlobal.m_global_102.VbusHigh;
                        int recovery_time = (int)modification_parameters[0];
                        int post_stop_low_time = (int)modification_parameters[1];
                        int phase_0_half_bit = (int)modification_parameters[2];
                        cNumbers.Clip(ref phase_0_half_bit, 32767, 1);
                        int phase_n_half_bit = (int)modification_parameters[3];
                        cNumbers.Clip(ref phase_n_half_bit, 32767, 1);
                        int phase_n_double_bit = (int)modification_parameters[4];
                        cNumbers.Clip(ref phase_n_double_bit, 32767, 1);

                        int rise_v = cGlobal.m_global_102.riseTime;
                        int fall_v = cGlobal.m_global_102.fallTime;
                        int rise_t = rise_v * 125 / 100; // 25 % more time to rise - to build in an additional delay if a pulse end marks a phase end
                        int fall_t = fall_v * 125 / 100; // 25 % more time to fall - to build in an additional delay if a pulse end marks a phase end
                        cNumbers.Clip(ref rise_t, 32767, 1);
                        cNumbers.Clip(ref fall_t, 32767, 1);
                        int rise_delay_1 = Convert.ToInt32(Math.Round((rise_t * (8d / bus_voltage)), MidpointRounding.AwayFromZero));
                        int fall_delay_1 = Convert.ToInt32(Math.Round((fall_t * (8d / bus_voltage)), MidpointRounding.AwayFromZero));
                        int rise_delay_2 = rise_t - rise_delay_1;
                        int fall_delay_2 = fall_t - fall_delay_1;
                        int delay_on_pulse = rise_delay_1 + fall_delay_1;
                        int delay_on_space = rise_delay_2 + fall_delay_2;

                        current_test_sequence.mySequenceControl2.DoAction(
                            "Apply modifications to DTR0 command with low pulse = " + post_stop_low_time + "µs and recovery time = " + recovery_time + "µs before frame start.",
                                eDoActions.NO_ACTION);
                        cCommandElement2 dtr0 = new cCommandElement2(eDALICommand2.DTR0, modified_dtr0_value);

                        uint pp_frame = 0;
                        int pp_number_of_bits = 0;
                        cDALIHelper2.PreProcessCommand(ref dtr0, current_test_sequence.mySequenceControl2.GetStandardAddress2());
                        if (dtr0.m_preprocessed_data != null)
                        {
                            pp_frame = (uint)dtr0.m_preprocessed_data.m_frame;
                            pp_number_of_bits = dtr0.m_preprocessed_data.m_frame_size;
                        }
                        List<int> phases = GetSimplifiedWaveForm(pp_frame, pp_number_of_bits, true, false);

                        ushort sample_high = 0;
                        ushort sample_low = 1 << 15;

                        List<ushort> timings = new List<ushort>();
                        // The pulse is high for phase_0_half_bit, then low for post_stop_low_time,
                        // then high again for phase_0_half_bit.
                        if (post_stop_low_time > 0)
                        {
                            timings.Add((ushort)(phase_0_half_bit | sample_high));
                            // These split words use sample_high, which is the low level, like the
                            // remainder, so a low time above 32767 µs stays low throughout the
                            // pulse.
                            while (post_stop_low_time > 32767)
                            {
                                timings.Add((ushort)(32767 | sample_high));
                                post_stop_low_time -= 32767;
                            }
                            
                            // After splitting, the remainder is 1..32767; for example, 70000
                            // becomes 32767, 32767 and 4466.
                            cNumbers.Clip(ref post_stop_low_time, 32767, 1);
                            timings.Add((ushort)(post_stop_low_time | sample_high));
                            timings.Add((ushort)(phase_0_half_bit | sample_low));
                        }
                        if (recovery_time > 0)
                        {
                            // Recovery is held at the high level and split the same way, so 40000
                            // becomes 32767 and 7233.
                            while (recovery_time > 32767)
                            {
                                timings.Add((ushort)(32767 | sample_low));
                                recovery_time -= 32767;
                            }
                            cNumbers.Clip(ref recovery_time, 32767, 1);
                            timings.Add((ushort)(recovery_time | sample_low));
                        }

                        // Unlike the bit-timing case, every phase uses the same phase_n lengths;
                        // the edge handling is the same.
                        for (int i = 0; i < phases.Count; i++)
                        {
                            int delay = phase_n_half_bit;
                            if (phases[i] <= -2 || phases[i] >= 2)
                            {
                                delay = phase_n_double_bit;
                            }

                            if (phases[i] < 0)
                            {
                                timings.Add((ushort)(fall_t | sample_high));
                                delay -= delay_on_pulse;
                                cNumbers.Clip(ref delay, 32767, 1);
                                timings.Add((ushort)(delay | sample_high));
                            }
                            else
                            {
                                timings.Add((ushort)(rise_t | sample_low));
                                delay -= delay_on_space;
                                cNumbers.Clip(ref delay, 32767, 1);
                                timings.Add((ushort)(delay | sample_low));
                            }
                        }
                        // Closes the frame and adds the settling time and the query as in the
                        // bit-timing case.
                        if (phases[phases.Count - 1] < 0)
                        {
                            timings.Add((ushort)(rise_t | sample_low));
                        }
                        else
                        {
                            timings.Add((ushort)(delay_on_space | sample_low));
                        }
                        ushort recommeded_settling_time = Convert.ToUInt16(Math.Round(cDALITimings2.GetRecommendedSettlingTime()));
                        timings.Add((ushort)(recommeded_settling_time | sample_low));
                        current_test_sequence.BuildTimingToSession(timings, true, "Send modified DTR0 command with value = " + current_test_sequence.ValueStr(modified_dtr0_value) + ".");
                        cCommandElement2 cmd = new cCommandElement2(eDALICommand2.QueryContent_DTR0);
                        current_test_sequence.BuildCommandToSession(cmd, clear_buffer_before_build: false);
                        ret = current_test_sequence.SendBuildedSession(cmd);
                        break;
                    }
                // Sends the DTR0 frame cut after its last low phase, then pre_stop_low_time at the
                // high level, then an optional low pulse of back_to_normal_low_time framed by high
                // periods of phase_last_half_bit.
                case eBitLayerModificationType.MOD_POST_FRAME_VIOLATION: // pre_stop_low_time, back_to_normal_low_time, phase_last_half_bit, phase_n_half_bit, phase_n_double_bit
                    {
                        double bus_voltage = cGlobal.m_global_102.VbusHigh;
                        // The two times read first are not clipped before use; values of zero or
                        // less leave out their part of the tail.
                        int pre_stop_low_time = (int)modification_parameters[0];
                        int back_to_normal_low_time = (int)modification_parameters[1];
                        int phase_last_half_bit = (int)modification_parameters[2];
                        cNumbers.Clip(ref phase_last_half_bit, 32767, 1);
                        int phase_n_half_bit = (int)modification_parameters[3];
                        cNumbers.Clip(ref phase_n_half_bit, 32767, 1);
                        int phase_n_double_bit = (int)modification_parameters[4];
                        cNumbers.Clip(ref phase_n_double_bit, 32767, 1);

                        int rise_v = cGlobal.m_global_102.riseTime;
                        int fall_v = cGlobal.m_global_102.fallTime;
                        int rise_t = rise_v * 125 / 100; // 25 % more time to rise - to build in an additional delay if a pulse end marks a phase end
                        int fall_t = fall_v * 125 / 100; // 25 % more time to fall - to build in an additional delay if a pulse end marks a phase end
                        cNumbers.Clip(ref rise_t, 32767, 1);
                        cNumbers.Clip(ref fall_t, 32767, 1);
                        int rise_delay_1 = Convert.ToInt32(Math.Round((rise_t * (8d / bus_voltage)), MidpointRounding.AwayFromZero));
                        int fall_delay_1 = Convert.ToInt32(Math.Round((fall_t * (8d / bus_voltage)), MidpointRounding.AwayFromZero));
                        int rise_delay_2 = rise_t - rise_delay_1;
                        int fall_delay_2 = fall_t - fall_delay_1;
                        int delay_on_pulse = rise_delay_1 + fall_delay_1;
                        int delay_on_space = rise_delay_2 + fall_delay_2;

                        current_test_sequence.mySequenceControl2.DoAction(
                            "Apply modifications to DTR0 command with low pulse = " + back_to_normal_low_time + "µs after stop condition = " + pre_stop_low_time + "µs.",
                                eDoActions.NO_ACTION);
                        cCommandElement2 dtr0 = new cCommandElement2(eDALICommand2.DTR0, modified_dtr0_value);

                        uint pp_frame = 0;
                        int pp_number_of_bits = 0;
                        cDALIHelper2.PreProcessCommand(ref dtr0, current_test_sequence.mySequenceControl2.GetStandardAddress2());
                        if (dtr0.m_preprocessed_data != null)
                        {
                            pp_frame = (uint)dtr0.m_preprocessed_data.m_frame;
                            pp_number_of_bits = dtr0.m_preprocessed_data.m_frame_size;
                        }
                        List<int> phases = GetSimplifiedWaveForm(pp_frame, pp_number_of_bits, true, false);
                        // Strips trailing high phases so the frame ends on its last low phase,
                        // leaving the following high time to pre_stop_low_time. The leading -1 of
                        // the start bit is never removed, so phases cannot become empty. Example:
                        // [-1, 1, -1, 2] becomes [-1, 1, -1].
                        bool remove = true;
                        while (remove)
                        {
                            remove = false;
                            if (phases.Count > 0 && phases[phases.Count - 1] >= 0)
                            {
                                phases.RemoveAt(phases.Count - 1);
                                remove = true;
                            }
                        }

                        ushort sample_high = 0;
                        ushort sample_low = 1 << 15;

                        List<ushort> timings = new List<ushort>();
                        for (int i = 0; i < phases.Count; i++)
                        {
                            int delay = phase_n_half_bit;
                            if (phases[i] <= -2 || phases[i] >= 2)
                            {
                                delay = phase_n_double_bit;
                            }

                            if (phases[i] < 0)
                            {
                                timings.Add((ushort)(fall_t | sample_high));
                                delay -= delay_on_pulse;
                                cNumbers.Clip(ref delay, 32767, 1); 
                                timings.Add((ushort)(delay | sample_high));
                            }
                            else
                            {
                                timings.Add((ushort)(rise_t | sample_low));
                                delay -= delay_on_space;
                                cNumbers.Clip(ref delay, 32767, 1); 
                                timings.Add((ushort)(delay | sample_low));
                            }
                        }
                        // After stripping, the last phase is low, so the frame is closed with a
                        // rise edge.
                        if (phases[phases.Count - 1] < 0)
                        {
                            timings.Add((ushort)(rise_t | sample_low));
                        }
                        else
                        {
                            timings.Add((ushort)(delay_on_space | sample_low));
                        }

                        // The high time after the frame is split into 32767-sized words like the
                        // other long times; zero or negative values skip it.
                        if (pre_stop_low_time > 0)
                        {
                            while (pre_stop_low_time > 32767)
                            {
                                timings.Add((ushort)(32767 | sample_low));
                                pre_stop_low_time -= 32767;
                            }
                            
                            cNumbers.Clip(ref pre_stop_low_time, 32767, 1);
                            timings.Add((ushort)(pre_stop_low_time | sample_low));
                        }

                        // Same pulse shape as the pre-frame case, placed after the frame: high for
                        // phase_last_half_bit, low for back_to_normal_low_time, then high for
                        // phase_last_half_bit.
                        if (back_to_normal_low_time > 0)
                        {
                            timings.Add((ushort)(phase_last_half_bit | sample_high));
                            while (back_to_normal_low_time > 32767)
                            {
                                timings.Add((ushort)(32767 | sample_high));
                                back_to_normal_low_time -= 32767;
                            }
                            cNumbers.Clip(ref back_to_normal_low_time, 32767, 1);
                            timings.Add((ushort)(back_to_normal_low_time | sample_high));
                            timings.Add((ushort)(phase_last_half_bit | sample_low));
                        }

                        
                        // Settling time and query follow as in the other timing cases, after the
                        // post-frame pulse.
                        ushort recommeded_settling_time = Convert.ToUInt16(Math.Round(cDALITimings2.GetRecommendedSettlingTime()));
                        timings.Add((ushort)(recommeded_settling_time | sample_low));
                        current_test_sequence.BuildTimingToSession(timings, true, "Send modified DTR0 command with value = " + current_test_sequence.ValueStr(modified_dtr0_value) + ".");
                        cCommandElement2 cmd = new cCommandElement2(eDALICommand2.QueryContent_DTR0);
                        current_test_sequence.BuildCommandToSession(cmd, clear_buffer_before_build: false);
                        ret = current_test_sequence.SendBuildedSession(cmd);
                        break;
                    }
            }
            
            return ret;
        }

        /// <summary>
        /// Returns the phase count of the command's preprocessed frame, including the start bit but
        /// not the stop condition. Returns 0 for a null command or when preprocessing gives no
        /// data. PreProcessCommand runs on what GetCopy returns, not on the caller's object; the
        /// second null check also covers a null result from GetCopy.
        /// </summary>
        public static int GetNumberOfTotalPhases(cCommandElement2 command)
        {
            if (command != null)
            {
                command = command.GetCopy();
            }
            if (command != null)
            {
                cDALIHelper2.PreProcessCommand(ref command, current_test_sequence.mySequenceControl2.GetStandardAddress2());
                if (command.m_preprocessed_data != null)
                {
                    uint pp_frame = (uint)command.m_preprocessed_data.m_frame;
                    int pp_number_of_bits = command.m_preprocessed_data.m_frame_size;
                    return GetNumberOfTotalPhases(pp_frame, pp_number_of_bits, false);
                }
            }
            return 0;
        }

        /// <summary>
        /// Counts aggregated phases, so a double half-bit counts once. Frame 0b10 with 2 bits gives
        /// [-1, 1, -1, 2, -1], which is 5 phases. With the stop condition the count becomes 9,
        /// because a final low phase gets four separate 1 entries.
        /// </summary>
        public static int GetNumberOfTotalPhases(uint frame, int number_of_bits, bool include_stop_condition)
        {
            List<int> phases = GetSimplifiedWaveForm(frame, number_of_bits, true, include_stop_condition);
            if (phases == null)
            {
                return 0;
            }
            return phases.Count;
        }

        /// <summary>
        /// Encodes the frame as bus phases: the start bit first, then number_of_bits bits from the
        /// most significant down. A 0 bit is a high half then a low half, a 1 bit is a low half
        /// then a high half, and the start bit is the fixed -1, 1. With aggregate_phases, adjoining
        /// halves of the same level merge into one entry whose magnitude counts the half-bits.
        /// </summary>
        public static List<int> GetSimplifiedWaveForm(uint frame, int number_of_bits, bool aggregate_phases, bool include_stop_condition)
        {
            List<int> phases = new List<int>();
            phases.Add(-1);
            phases.Add(1);

            for (int i = number_of_bits - 1; i >= 0; i--)
            {
                // Bits at or above number_of_bits are never read; a number_of_bits of 0 or less
                // leaves only the start bit.
                if (((frame) & (1 << i)) == 0)
                {
                    // No entry is ever 0, so the sign of the last entry alone tells whether the
                    // new high half can merge into it.
                    if (phases[phases.Count - 1] >= 1 && aggregate_phases)
                    {
                        phases[phases.Count - 1] += 1;
                    }
                    else
                    {
                        phases.Add(1);
                    }
                    phases.Add(-1);
                }
                else
                {
                    if (phases[phases.Count - 1] <= -1 && aggregate_phases)
                    {
                        phases[phases.Count - 1] -= 1;
                    }
                    else
                    {
                        phases.Add(-1);
                    }
                    phases.Add(1);
                }
            }
            // The stop condition adds four high half-bits: as +4 merged into a final high phase,
            // otherwise as four separate 1 entries, even when aggregating, because the else branch
            // also covers a final low phase.
            if (include_stop_condition)
            {
                if (phases[phases.Count - 1] >= 1 && aggregate_phases)
                {
                    phases[phases.Count - 1] += 4;
                }
                else
                {
                    phases.Add(1);
                    phases.Add(1);
                    phases.Add(1);
                    phases.Add(1);
                }
            }
            return phases;
        }

        /// <summary>
        /// Selects the case in BitLayerModificationTestViaDTR0, and with it the meaning and order
        /// of modification_parameters. Any other value reaches no case, and the method returns
        /// null.
        /// </summary>
        public enum eBitLayerModificationType
        {
            MOD_TRANSMISSION_FREQUENCY = 0,
            MOD_BIT_TIMING = 1,
            MOD_PRE_FRAME_VIOLATION = 2,
            MOD_POST_FRAME_VIOLATION = 3
        }

        /// <summary>
        /// Called once per repeat. It adds to the three counters by reference, which are reset to 0
        /// at each sweep step, and it receives the step value first, followed by the additional
        /// parameters. Returning false counts as unexpected device behaviour.
        /// </summary>
        public delegate bool dModificationExecute(ref int number_of_executed, ref int number_of_ignored, ref int number_of_other_changes, object[] modification_parameters);

        /// <summary>
        /// Sweeps a value from execute_side toward ignore_side by step, running the delegate
        /// max_repeats_per_step times per value. step must be positive, since the loop only ends
        /// once the value leaves the window. Results use message indexes msg_index to msg_index +
        /// 3.
        /// </summary>
        public static void ThresholdDetermination(
            dModificationExecute modification_execute_function,
            string unit, int execute_side, int ignore_side, int step, int max_repeats_per_step, bool include_border_to_normativ_ok,
            double normative_min, double normative_max,
            double recommended_min, double recommended_max,
            ref int msg_index,
            // additional params
            params object[] additional_modification_parameters)
        {
            int current = execute_side;
            // Set to the step before the first step where not every repeat executed; stays null
            // while every step executes fully.
            int? full_executed_threshold = null;
            // Ends as the start of the final run of fully ignored steps, because it is reset to
            // null whenever a later step has a repeat that was not ignored.
            int? full_ignored_threshold = null;
            int error_counter = 0;
            while (IsStepInsideOfWindow(execute_side, ignore_side, current))
            {
                int current_executed = 0;
                int current_ignored = 0;
                int current_other_changes = 0;

                // add additional modifications
                List<object> mod_params = new List<object>();
                // The step value is always parameter 0, so the delegate's own parameters start at
                // index 1.
                mod_params.Add(current);
                if (additional_modification_parameters != null)
                {
                    foreach (object a in additional_modification_parameters)
                    {
                        mod_params.Add(a);
                    }
                }
                // for each frame - run like specified
                for (int i = 0; i < max_repeats_per_step; i++)
                {
                    if (!(modification_execute_function(
                        ref current_executed, 
                        ref current_ignored, 
                        ref current_other_changes,
                        mod_params.ToArray())))
                    {
                        // Each failed repeat is counted and reported under the same msg_index.
                        error_counter++;
                        current_test_sequence.Error(
                            "Communication with DUT possible?",
                            "No", msg_index,
                            "An unexpected behaviour of DUT was detected.",
                            "Yes");
                    }
                }

                // if for one step not all are executed - the previous step is the full executed threshold
                if ((full_executed_threshold == null) && (current_executed != max_repeats_per_step))
                {
                    // Example: execute_side 100, ignore_side 0, step 10; if 100, 90 and 80 fully
                    // execute but 70 does not, the threshold is 80. If the very first step already
                    // fails, the previous step is 110, outside the window, which
                    // DeterminationFailed rejects.
                    full_executed_threshold = GetPreviousStep(execute_side, ignore_side, current, step);
                }
                // if for one step all are ignored - the case is full ignored
                if (full_ignored_threshold == null)
                {
                    // Example with the 100 to 0 sweep: all repeats ignored at 40, not at 30, then
                    // all ignored from 20 on; the result is 20.
                    if (current_ignored == max_repeats_per_step)
                    {
                        full_ignored_threshold = current;
                    }
                }
                else
                {
                    // if for one step at least one is not ignored - the result is not definitely ignored!
                    if (current_ignored != max_repeats_per_step)
                    {
                        full_ignored_threshold = null;
                    }
                }

                // next step
                current = GetNextStep(execute_side, ignore_side, current, step);
            }
            // Any failed repeat adds one summary message at msg_index + 1 but does not stop the
            // evaluation.
            if (error_counter > 0)
            {
                current_test_sequence.Error(
                    "Receiver threshold determination process ok?",
                    "No", msg_index + 1,
                    "During determination of receiver threshold " + error_counter + " errors has occured. " + 
                    "Following evaluation should be considered with caution.",
                    "Yes");
                
            }

            if (DeterminationFailed(execute_side, ignore_side, full_executed_threshold, full_ignored_threshold))
            {
                string test = "Receiver threshold determination";
                string threshold = "threshold = n.a.";
                string details = "The determination of receiver threshold failed. Maybe the threshold is outside of the tested " +
                    "window of " + execute_side + unit + " and " + ignore_side + unit + ".";
                string colour = "";
                current_test_sequence.Error(
                    test, threshold, msg_index + 2, details, colour);
            }
            else
            {
                bool normative_ok = false;
                bool recommended_ok = false;
                // Both thresholds must lie in the normative range. Both are non-null here because
                // DeterminationFailed checked them. The recommended range is only checked inside
                // this block and always includes its borders.
                if ((normative_min <= full_ignored_threshold) && (full_ignored_threshold <= normative_max) &&
                    (normative_min <= full_executed_threshold) && (full_executed_threshold <= normative_max))
                {
                    if (include_border_to_normativ_ok)
                    {
                        normative_ok = true;
                    }
                    else if ((normative_min < full_ignored_threshold) && (full_ignored_threshold < normative_max) &&
                        (normative_min < full_executed_threshold) && (full_executed_threshold < normative_max))
                    {
                        normative_ok = true;
                    }

                    if ((recommended_min <= full_ignored_threshold) && (full_ignored_threshold <= recommended_max) &&
                        (recommended_min <= full_executed_threshold) && (full_executed_threshold <= recommended_max))
                    {
                        recommended_ok = true;
                    }
                }

                // Orders the two thresholds so the range prints in ascending order whatever the
                // sweep direction; in the 100 to 0 example, executed 80 and ignored 20 print as
                // [20..80].
                int min = (int)full_executed_threshold;
                int max = (int)full_ignored_threshold;
                if (min > max)
                {
                    min = (int)full_ignored_threshold;
                    max = (int)full_executed_threshold;
                }
                string test = "Receiver threshold determination";
                string threshold = "threshold = [" + min + unit + ".." + max + unit + "]";
                string note = "at least [" +  normative_min + unit + ".." + normative_max + unit + "] but recommened [" + recommended_min + unit + ".." + recommended_max + unit + "]";
                // Without borders, the normative range is written with outward brackets,
                // ]min..max[, marking an open interval.
                if (!include_border_to_normativ_ok)
                {
                    note = "at least ]" + normative_min + unit + ".." + normative_max + unit + "[ but recommened [" + recommended_min + unit + ".." + recommended_max + unit + "]";
                }

                // Report, Warning or Error is chosen by the normative and recommended results, and
                // all three use msg_index + 3.
                if (normative_ok)
                {
                    if (recommended_ok)
                    {
                        string details = "The receiver threshold is inside the normative and recommended limits.";
                        current_test_sequence.Report(
                            test, threshold, msg_index + 3, details, note);
                    }
                    else
                    {
                        string details = "The receiver threshold is inside the normative limits but it is recommended to stay within the recommended limits.";
                        current_test_sequence.Warning(
                            test, threshold, msg_index + 3, details, note);
                    }
                }
                else
                {
                    string details = "The receiver threshold is not inside the normative limits.";
                    current_test_sequence.Error(
                        test, threshold, msg_index + 3, details, note);
                }    
            }
            // Advanced even when the determination failed, so each call takes four message indexes
            // and the caller's next report starts after them.
            msg_index = msg_index + 4;
        }

        /// <summary>
        /// Check if a step is inside the window between the two boarder values.
        /// </summary>
        private static bool IsStepInsideOfWindow(
            int execute_side,
            int ignore_side, int current)
        {
            // Only the ignore_side bound is checked, since the sweep starts at execute_side and
            // moves away from it. Example: execute_side 0, ignore_side 50, step 20 tests 0, 20 and
            // 40; 60 fails the check, so ignore_side itself is tested only when a step lands on
            // it.
            if (execute_side >= ignore_side)
            {
                return (current >= ignore_side);
            }
            else
            {
                return (current <= ignore_side);
            }
        }

        /// <summary>
        /// Calculates the next step inside a window and depending to the inside and outside
        /// position. Works for increasing and decreasing.
        /// </summary>
        private static int GetNextStep(
            int execute_side,
            int ignore_side, int current, int step)
        {
            // Equal sides count as a decreasing sweep, so only that one value is tested before the
            // window check ends the loop.
            if (execute_side >= ignore_side)
            {
                return current - step;
            }
            else
            {
                return current + step;
            }
        }

        /// <summary>
        /// Reverses GetNextStep for the same sides: one step back toward, and possibly past,
        /// execute_side.
        /// </summary>
        private static int GetPreviousStep(
            int execute_side,
            int ignore_side, int current, int step)
        {
            if (execute_side >= ignore_side)
            {
                return current + step;
            }
            else
            {
                return current - step;
            }
        }

        /// <summary>
        /// The determination fails if either threshold is null, or if the executed threshold lies
        /// beyond execute_side, which happens when the very first step did not fully execute. A
        /// comparison with a null int? gives false, so the explicit null tests decide those cases.
        /// </summary>
        private static bool DeterminationFailed(
            int execute_side,
            int ignore_side,
            int? full_executed_threshold,
            int? full_ignored_threshold)
        {
            if (execute_side >= ignore_side)
            {
                return ((full_executed_threshold > execute_side) || (full_executed_threshold == null) || (full_ignored_threshold == null));
            }
            else
            {
                return ((full_executed_threshold < execute_side) || (full_executed_threshold == null) || (full_ignored_threshold == null));
            }
        }
    }
}
