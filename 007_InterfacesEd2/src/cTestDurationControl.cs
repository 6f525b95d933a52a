/*
 * Measures a named test run twice: its full wall-clock span, and the automated part with paused
 * spans left out. Start() resets the instance, makes it the shared current_test_duration and opens
 * a run interval. Pause() closes an interval and adds it to automated_run_span, and Resume() opens
 * a new one. Stop() closes the last interval, clears current_test_duration and appends the
 * instance to processed_test_durations. ResumeAndAddInput labels an input with the length of the
 * pause that preceded it, and ToString formats the summary.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace InterfacesEd2
{
    public static class cTestDurationControl
    {
        /// <summary>
        /// Start sets this and Stop clears it, so only one run is current at a time.
        /// </summary>
        public static cTestDuration current_test_duration = null;
        /// <summary>
        /// Each Stop adds the instance here, so an instance started and stopped twice appears
        /// twice.
        /// </summary>
        public static List<cTestDuration> processed_test_durations = new List<cTestDuration>();
    }

    /// <summary>Use this class to store test duration data about a specific test run.</summary>
    public class cTestDuration
    {
        string test_name = "";
        DateTime start_timestamp = DateTime.MinValue;
        DateTime stop_timestamp = DateTime.MinValue;

        TimeSpan automated_run_span = new TimeSpan(0, 0, 0, 0, 0);
        DateTime resume_timestamp = DateTime.MinValue;

        DateTime pause_timestamp = DateTime.MinValue;

        List<object> input_types = new List<object>();
        bool active = false;


        internal cTestDuration(string name)
        {
            test_name = name;
        }

        internal void Start()
        {
            // Clears data from an earlier run so reusing the instance starts fresh.
            input_types.Clear();
            automated_run_span = new TimeSpan(0,0,0,0);
            stop_timestamp = DateTime.MinValue;
            pause_timestamp = DateTime.MinValue;

            cTestDurationControl.current_test_duration = this;
            active = true;
            start_timestamp = DateTime.Now;
            resume_timestamp = start_timestamp;
        }

        internal void Stop()
        {
            stop_timestamp = DateTime.Now;
            active = false;

            pause_timestamp = stop_timestamp;
            // Closes the open interval: resumed at 10:00:05 and stopped at 10:00:20 adds 15
            // seconds.
            automated_run_span += (pause_timestamp - resume_timestamp);

            cTestDurationControl.current_test_duration = null;
            cTestDurationControl.processed_test_durations.Add(this);
        }

        public void Pause()
        {
            // The guard keeps a repeated Pause from adding the same interval twice.
            if (active)
            {
                active = false;
                pause_timestamp = DateTime.Now;
                automated_run_span += (pause_timestamp - resume_timestamp);
            }
        }

        public void Resume()
        {
            if (!active)
            {
                active = true;
                resume_timestamp = DateTime.Now;
            }
        }

        public void ResumeAndAddInput(string input_type)
        {
            Resume();

            // After a Pause at 10:00:00 and this call at 10:00:30, the label reads "Button
            // (00:00:30)".
            TimeSpan input_span = resume_timestamp - pause_timestamp;
            AddInput(input_type + " (" + input_span.ToString() + ")");
        }

        /// <summary>Adds an input type</summary>
        public void AddInput(object input_type)
        {
            input_types.Add(input_type);
        }

        public override string ToString()
        {
            // The full span includes pauses, while automated_run_span leaves them out.
            TimeSpan total_testrun = stop_timestamp - start_timestamp;
            string ret = test_name + ": " + start_timestamp.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " to " + stop_timestamp.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            ret += "\r\nFull run time: " + total_testrun.ToString();
            ret += "\r\nAuto run time: " + automated_run_span.ToString();
            ret += "\r\nInputs: ";
            // Stops one short so the last input gets no trailing break, and the eight-space pad
            // lines later inputs up under "Inputs: ".
            for (int i = 0; i < input_types.Count - 1; i++)
                ret += input_types[i].ToString() + "\r\n        ";
            if (input_types.Count > 0)
                ret += input_types[input_types.Count-1];
            else
                ret += "none";

            return ret;
        }
    }
}
