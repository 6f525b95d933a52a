/*
 * Runs the checked test sequences of the selected DLL test set from this control and shows their
 * progress. StartBtn_Click (or AutoStartTest, which asks nothing) gathers the checked tests,
 * settles firmware, power supply, edition, break-on-error, developer-mode and meter questions,
 * opens a log folder through StartRecording and then starts AllTestsThread on its own thread. That
 * worker starts the tests one after another through cTest and the sequence wrapper and posts
 * status updates to the UI thread through ShowResultCallback and Invoke. The UI thread and the
 * worker share m_current_tests and the flags m_all_tests_finished, m_all_tests_try_abort and
 * m_abort_keep_states. AbortTests raises the abort flag and arms m_abort_timer so that
 * AbortCheckTick can kill the thread. StopRecording restores the buttons and closes the time
 * stream once the final update or a forced abort arrives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using ProbitBench.ProbitFramework;
using ProbitBench.MeasurementFramework;
using ProbitBench.SequenceWrapper;
using ProbitBench.WrapperFramework;

using ProbitConstants.Tag.Defines;
using ProbitConstants.TimeElement;

using PelvoLia.StringTable;

using SkinDesign.PelvoLia.MediaCheckButton;

using SupportLibrary.File;
using SupportLibrary.MessageBox;
using SupportLibrary.Threading;
using SupportLibrary.Time;

namespace ProbitBench.Sequences
{
    partial class cSequences : UserControl
    {
        /*
         * UI EVENTS
         */

        private void StartBtn_Click(object sender, EventArgs e)
        {
            // The same button starts and aborts: AbortTests returns true when the user cancels its
            // dialog or a test thread is still alive, and in both cases this click only requests
            // or skips the abort and never starts a new run.
            if (AbortTests())
            {
                return;
            }

            // m_current_tests is filled by ref with the tests checked in the tree; the worker
            // thread later iterates and trims this same list.
            cTreeBuilder.GetSelectedTests(TestsequencesTree, ref m_current_tests);
            cSequences.cDLLTestset dll_testset = GetCurrentSelectedDLLTestset();

            // A run needs both at least one checked test and a selected DLL test set; either one
            // missing ends the click with a notice.
            if (m_current_tests.Count <= 0 || dll_testset == null)
            {
                cMessageBox.Show("No test sequence selected.\r\n\r\nPlease activate at least one of the check boxes in front of the test sequence names in the selection tree.", "Notification", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            foreach(cSequences.cTest test in m_current_tests) 
            {
                // Each test gets the test set's m_dll_finalize before it is started.
                test.m_finalize = dll_testset.m_dll_finalize;
            }

            // The firmware check applies unless the command-line switch allows incompatible
            // firmware; a failed check stops here before any settings are read.
            if (!cCommandLine.m_sequences_allow_incompatible_firmware && !cCompatibility.IsFirmwareCompatible())
            {
                cMessageBox.Show("Firmware version of hardware is not compatible.\r\nCorrect functionality is not guaranteed and tests will be arborted.\r\n\r\nPlease update to latest or compatible version of firmware and software.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Starts as OK so that devices other than the two lab variants, or a lab whose bus
            // supply is already active, skip this warning entirely.
            DialogResult result_ask_automatic_power_supply_out = DialogResult.OK;
            if ((cProbitFramework.cProbitDeviceInformation.IsProbitLab()) || (cProbitFramework.cProbitDeviceInformation.IsProbitLab2()))
            {
                if (!cGlobalProbit.IsBusSupplyActive())
                {
                    string warning_text = "";
                    // The warning text depends on the device variant: Lab (or unknown) asks to
                    // remove DUTs with their own bus supply, while Lab2 asks to check polarity and
                    // the internal supply settings.
                    if ((cProbitFramework.cProbitDeviceInformation.IsProbitLab()) || (cProbitFramework.cProbitDeviceInformation.IsProbitUnknown()))
                    {
                        warning_text = "Caution! Please remove any DUT device with integrated bus power supply connected to the Probit testers bus terminals.\r\nOtherwise this can cause damage to your Probit tester and the DUT.\r\n\r\nDo you want to proceed?";
                    }
                    else if (cProbitFramework.cProbitDeviceInformation.IsProbitLab2())
                    {
                        warning_text = "Caution! Please make sure any DUT device with integrated bus power supply is connected with correct polarity to the Probit testers bus terminals.\r\nAlso check the current and voltage settings of the signal parameters for the internal bus power supply of the Probit tester.\r\nOtherwise this can cause damage to your Probit tester and the DUT.\r\n\r\nDo you want to proceed?";
                    }
                    else
                    {
                        warning_text = "Caution! Please make sure any DUT device is connected correctly to the Probit testers bus terminals.\r\nOtherwise this can cause damage to your Probit tester and the DUT.\r\n\r\nDo you want to proceed?";
                    }

                    // OKCancel: any answer other than OK ends the click at the check below.
                    result_ask_automatic_power_supply_out = cMessageBox.Show(
                                warning_text,
                                "Warning",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning
                                );
                }
            }

            if (result_ask_automatic_power_supply_out != DialogResult.OK)
            {
                return;
            }

            // Internal parameters are rebuilt for every run from the test tree, the DLL's MD5 hash
            // and the time value from cTime; m_used_edition is read from them below.
            m_testing_internal_parameters = cSequencesInternalParameters.GetOptions(dll_testset.m_dll_test_tree, dll_testset.m_dll_hash_md5, cTime.GetRandomDateTimeNow(200));
            // Fills the four m_testing_ parameter sets from the options; the dialogs below may
            // change the system parameters before they are passed to StartTests by the worker.
            m_settings.GetOptions(ref m_testing_test_system_parameters, ref m_testing_ed1_test_parameters, ref m_testing_ed2_test_parameters, ref m_testing_generic_test_parameters);

            bool compatible_edition = true;
            List<double> compatible_editions = new List<double>();
            // Every test must list the edition in use; one mismatch is enough to warn. Example:
            // used edition 2.0, tests listing {1.0, 2.0} and {1.0} sets compatible_edition to
            // false because of the second test.
            foreach (cSequences.cTest test in m_current_tests)
            {
                // The list is reused per test, so it is cleared first and holds only the current
                // test's editions.
                compatible_editions.Clear();
                compatible_editions.AddRange(test.test.GetUsedEditionCompatibility());
                if (!(compatible_editions.Contains(m_testing_internal_parameters.m_used_edition)))
                {
                    compatible_edition = false;
                }
            }

            DialogResult result_ask_test_not_for_edition = DialogResult.OK;
            if (!compatible_edition)
            {
                // Widens message boxes for the long text; the matching subtraction after Show must
                // stay, or every later message box keeps the wider label.
                cMessageBox.LABEL_PREFERRED_WIDTH += 200;
                result_ask_test_not_for_edition = cMessageBox.Show(
                            "At least one test is not compatible with current selected edition mode.\r\n\r\n" +
                            "IMPORTANT: To allow creation of registration file the proper edition mode has to be set in the \"Signal parameters\" box\r\n" +
                            "(e.g. for Ed2 tests Ed2 edition mode needs to be selected).\r\n\r\n" +
                            "Do you want to proceed with current selected edition mode?",
                            "Warning",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                cMessageBox.LABEL_PREFERRED_WIDTH -= 200;
                // Yes maps to OK and No to Cancel, so the single check below decides whether to go
                // on.
                if (result_ask_test_not_for_edition == DialogResult.Yes)
                {
                    result_ask_test_not_for_edition = DialogResult.OK;
                }
                else
                {
                    result_ask_test_not_for_edition = DialogResult.Cancel;
                }
            }

            if (result_ask_test_not_for_edition != DialogResult.OK)
            {
                return;
            }

            DialogResult result_ask_break_on_error_status = DialogResult.OK;
            if (m_testing_test_system_parameters.BreakOnError == eFixedBool.YES)
            {
                cMessageBox.LABEL_PREFERRED_WIDTH += 200;
                result_ask_break_on_error_status = cMessageBox.Show(
                            "The tests will be conducted with \"break on error\" feature enabled.\r\n\r\n" +
                            "IMPORTANT: To allow creation of registration file the \"break on error\" feature needs to be disabled in the options.\r\n\r\n" +
                            "Do you want to disable the \"break on error\" feature for testing now?",
                            "Warning",
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                cMessageBox.LABEL_PREFERRED_WIDTH -= 200;
                // Three outcomes: Yes turns break on error off for this run and continues, No
                // keeps it on and continues, Cancel stops the start.
                if (result_ask_break_on_error_status == DialogResult.Yes)
                {
                    result_ask_break_on_error_status = DialogResult.OK;
                    m_testing_test_system_parameters.BreakOnError = eFixedBool.NO;
                }
                else if (result_ask_break_on_error_status == DialogResult.No)
                {
                    result_ask_break_on_error_status = DialogResult.OK;
                }
                else
                {
                    result_ask_break_on_error_status = DialogResult.Cancel;
                }
            }

            if (result_ask_break_on_error_status != DialogResult.OK)
            {
                return;
            }

            DialogResult result_ask_DeveloperMode = DialogResult.OK;
            // Same three-way choice as for break on error: Yes turns developer mode off for this
            // run, No keeps it, Cancel stops.
            if (m_testing_test_system_parameters.DeveloperMode == eFixedBool.YES)
            {
                cMessageBox.LABEL_PREFERRED_WIDTH += 200;
                result_ask_DeveloperMode = cMessageBox.Show(
                            "The tests will be conducted with \"developer mode\" feature enabled.\r\n\r\n" +
                            "IMPORTANT: To allow creation of registration file the \"developer mode\" feature needs to be disabled in the options.\r\n\r\n" +
                            "Do you want to disable the \"developer mode\" feature for testing now?",
                            "Warning",
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                cMessageBox.LABEL_PREFERRED_WIDTH -= 200;
                if (result_ask_DeveloperMode == DialogResult.Yes)
                {
                    result_ask_DeveloperMode = DialogResult.OK;
                    m_testing_test_system_parameters.DeveloperMode = eFixedBool.NO;
                }
                else if (result_ask_DeveloperMode == DialogResult.No)
                {
                    result_ask_DeveloperMode = DialogResult.OK;
                }
                else
                {
                    result_ask_DeveloperMode = DialogResult.Cancel;
                }
            }

            if (result_ask_DeveloperMode != DialogResult.OK)
            {
                return;
            }

            DialogResult result_lightmeasurementconnected = DialogResult.OK;
            // Automatic light measurement with no meter connected: Yes falls back to manual
            // measurement for this run by clearing m_automatic, No stops the start.
            if ((m_testing_test_system_parameters.LightMeter.m_automatic) && (!cMeasurementFramework.LightMeasurement_IsConnected()))
            {
                result_lightmeasurementconnected = cMessageBox.Show(
                            "Automated light measurement is enabled but no light meter found.\r\n\r\nDo you want to proceed with manual light measurement?",
                            "Warning",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (result_lightmeasurementconnected == System.Windows.Forms.DialogResult.Yes)
                {
                    result_lightmeasurementconnected = DialogResult.OK;
                    m_testing_test_system_parameters.LightMeter.m_automatic = false;
                }
                else
                {
                    result_lightmeasurementconnected = DialogResult.Cancel;
                }
            }

            if (result_lightmeasurementconnected != DialogResult.OK)
            {
                return;
            }

            DialogResult result_colourmeasurementconnected = DialogResult.OK;
            // Same fallback for colour measurement: Yes sets the selection to MANUAL, No stops the
            // start.
            if ((m_testing_test_system_parameters.m_colour_measurement_select != eColourMeasure.MANUAL) && (!cMeasurementFramework.ColourMeasurement_IsConnected()))
            {
                result_colourmeasurementconnected = cMessageBox.Show(
                            "Automated colour measurement is enabled but no colour meter found.\r\n\r\nDo you want to proceed with manual colour measurement?",
                            "Warning",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (result_colourmeasurementconnected == System.Windows.Forms.DialogResult.Yes)
                {
                    result_colourmeasurementconnected = DialogResult.OK;
                    m_testing_test_system_parameters.m_colour_measurement_select = eColourMeasure.MANUAL;
                }
                else
                {
                    result_colourmeasurementconnected = DialogResult.Cancel;
                }
            }

            if (result_colourmeasurementconnected != DialogResult.OK)
            {
                return;
            }

            //Start recording
            if ((result_ask_automatic_power_supply_out == DialogResult.OK) && (result_ask_test_not_for_edition == DialogResult.OK) && (result_ask_break_on_error_status == DialogResult.OK) && (result_ask_DeveloperMode == DialogResult.OK) && (result_lightmeasurementconnected == DialogResult.OK) && (result_colourmeasurementconnected == DialogResult.OK))
            {
                // Resets the button and panel state and closes any open time stream before a new
                // log is chosen; false skips the mark search.
                StopRecording(false);
                // StartRecording may show the save dialog and creates the log folder; on false
                // nothing is reset and no thread starts.
                if (StartRecording())
                {
                    // Results and all shared flags are reset before the worker starts, because it
                    // reads m_all_tests_finished and m_all_tests_try_abort from its first loop
                    // pass.
                    Clear(false);
                    m_test_infos.Clear();
                    m_all_tests_finished = false;
                    m_all_tests_try_abort = false;
                    m_abort_keep_states = false;

                    // Subscribers are told that testing runs; ShowResult sends false once the
                    // final update arrives.
                    if (cGlobalApplication.m_test_running_notification != null)
                    {
                        cGlobalApplication.m_test_running_notification(true);
                    }
                    // m_all_tests_thread is the handle that AbortTests, AbortCheckTick and
                    // AbortTestsAndWait check with IsAlive and Join.
                    m_all_tests_thread = cThread.Create_InvariantCulture(new ThreadStart(AllTestsThread), true, ThreadPriority.Highest);
                    m_all_tests_thread.Start();
                }
            }
        }

        /// <summary>
        /// Starts a run without any dialog: each condition that would show a message in
        /// StartBtn_Click returns silently here, and the power supply, edition, break-on-error and
        /// developer-mode questions are not asked.
        /// </summary>
        private void AutoStartTest(bool restore_default, bool close_after_testing)
        {
            if (AbortTests())
            {
                return;
            }

            cTreeBuilder.GetSelectedTests(TestsequencesTree, ref m_current_tests);
            cSequences.cDLLTestset dll_testset = GetCurrentSelectedDLLTestset();

            if (m_current_tests.Count <= 0 || dll_testset == null)
            {
                // No notice is shown here; an empty selection or missing test set simply means no
                // run.
                return;
            }

            foreach (cSequences.cTest test in m_current_tests)
            {
                test.m_finalize = dll_testset.m_dll_finalize;
            }

            if (!cCommandLine.m_sequences_allow_incompatible_firmware && !cCompatibility.IsFirmwareCompatible())
            {
                return;
            }

            m_testing_internal_parameters = cSequencesInternalParameters.GetOptions(dll_testset.m_dll_test_tree, dll_testset.m_dll_hash_md5, cTime.GetRandomDateTimeNow(200));
            m_settings.GetOptions(ref m_testing_test_system_parameters, ref m_testing_ed1_test_parameters, ref m_testing_ed2_test_parameters, ref m_testing_generic_test_parameters);

            // Missing meters switch to manual measurement without asking, where StartBtn_Click
            // would ask first.
            if ((m_testing_test_system_parameters.LightMeter.m_automatic) && (!cMeasurementFramework.LightMeasurement_IsConnected()))
            {
                m_testing_test_system_parameters.LightMeter.m_automatic = false;
            }
            if ((m_testing_test_system_parameters.m_colour_measurement_select != eColourMeasure.MANUAL) && (!cMeasurementFramework.ColourMeasurement_IsConnected()))
            {
                m_testing_test_system_parameters.m_colour_measurement_select = eColourMeasure.MANUAL;
            }

            //Start recording
            StopRecording(false);
            // StartRecording still shows the save dialog when the settings ask for it, so this
            // start is not always free of dialogs.
            if (StartRecording())
            {
                // Set only here; ShowResult reads it to skip the mark search and close the main
                // form once the run ends.
                m_close_after_auto_testing = close_after_testing;

                Clear(false);
                m_test_infos.Clear();
                m_all_tests_finished = false;
                m_all_tests_try_abort = false;
                m_abort_keep_states = false;

                if (cGlobalApplication.m_test_running_notification != null)
                {
                    cGlobalApplication.m_test_running_notification(true);
                }
                m_all_tests_thread = cThread.Create_InvariantCulture(new ThreadStart(AllTestsThread), true, ThreadPriority.Highest);
                m_all_tests_thread.Start();
            }
        }

        /// <summary>
        /// Worker loop as a small state machine: next_testing_index is the next test to start and
        /// test_is_running tells whether test_running is active; each pass either starts a test,
        /// handles an abort, or checks whether the running test finished.
        /// </summary>
        private void AllTestsThread()
        {
            Thread.CurrentThread.Name = "Testsequence Thread";

            // Status updates go through an asynchronous delegate call so the worker never blocks
            // longer than the timeouts below on the UI thread.
            SupportLibrary.Delegates.dVoidMethodObjectArray status_update_handler = new SupportLibrary.Delegates.dVoidMethodObjectArray(ShowResultCallback);

            foreach (cSequences.cTest test in m_current_tests)
            {
                // Every selected test is initialised before the wrapper starts and before the
                // first status update.
                test.InitTest();
            }

            cTest test_running = null;

            try
            {
                // The null update shows the list with no current test; the worker waits at most
                // 5000 ms, and if that times out EndInvoke is skipped and the run goes on.
                // Exceptions from the UI update are ignored so they cannot stop the run.
                IAsyncResult result = status_update_handler.BeginInvoke(null, null, null);
                if (result.AsyncWaitHandle.WaitOne(5000))
                {
                    status_update_handler.EndInvoke(result);
                }
            }
            catch {; }

            // The log path must be set on the wrapper before StartTests, which takes the parameter
            // sets prepared on the UI thread.
            cWrapperFramework.m_sequence_wrapper.SetTestFilePath(m_file_path);
            cWrapperFramework.m_sequence_wrapper.StartTests(m_testing_internal_parameters, m_testing_test_system_parameters, m_testing_ed1_test_parameters, m_testing_ed2_test_parameters, m_testing_generic_test_parameters);
            
            int next_testing_index = 0;
            bool test_is_running = false;
            while (!m_all_tests_finished)
            {
                if (!test_is_running)
                {
                    if (next_testing_index < m_current_tests.Count)
                    {
                        if (!m_all_tests_try_abort)
                        {
                            List<int> filter_hkeys = null;
                            // The timing-tag filter is built only when both the command-line
                            // option and the setting are on; otherwise null is passed and nothing
                            // is filtered.
                            if ((cCommandLine.m_sequence_enable_log_filter_options) && (m_settings.m_filter_timing_tags))
                            {
                                filter_hkeys = new List<int>();
                                filter_hkeys.Add((int)eSequenceEventTag.SEQUENCE_START);
                                filter_hkeys.Add((int)eSequenceEventTag.PLATFORM_INFO);
                                filter_hkeys.Add((int)eSequenceEventTag.STEP_INFO);
                            }

                            test_running = m_current_tests[next_testing_index];
                            test_is_running = true;
                            // The first two arguments mark the first and last test. Example with 3
                            // tests: index 0 gives (true, false), index 1 gives (false, false),
                            // index 2 gives (false, true) because 2 >= 3 - 1.
                            test_running.StartTest(
                                                    (next_testing_index == 0),
                                                    (next_testing_index >= (m_current_tests.Count - 1)),
                                                    m_file_path,
                                                    m_file_name,
                                                    next_testing_index,
                                                    m_com_handler,
                                                    m_app_id,
                                                    filter_hkeys
                                                  );
                            // Incremented right after the start, so from here on
                            // next_testing_index points at the first test that was never started,
                            // which the abort branches rely on.
                            next_testing_index++;

                            try
                            {
                                // Reports the newly started test's name and current pass state to
                                // the status panel.
                                IAsyncResult result = status_update_handler.BeginInvoke(new object[] { test_running.test.GetName(), test_running.test.GetTestPassed() }, null, null);
                                if (result.AsyncWaitHandle.WaitOne(5000))
                                {
                                    status_update_handler.EndInvoke(result);
                                }
                            }
                            catch {; }
                        }
                        else
                        {
                            // Abort requested between two tests: the loop ends, the tests not yet
                            // started are aborted and then dropped from the list, so
                            // m_current_tests keeps only tests that ran. Example: 5 tests with
                            // next_testing_index 2 aborts tests 2 to 4, count_rem is 3, and three
                            // removals from the end leave tests 0 and 1.
                            test_is_running = false;
                            m_all_tests_finished = true;

                            for (int i = next_testing_index; i < m_current_tests.Count; i++)
                            {
                                m_current_tests[i].AbortTest();
                            }

                            int count_rem = m_current_tests.Count - next_testing_index;
                            for (int i = 0; i < count_rem; i++)
                            {
                                m_current_tests.RemoveAt(m_current_tests.Count - 1);
                            }
                        }
                    }
                    else //no more tests
                    {
                        // All tests were started and the last one finished, so the loop ends.
                        m_all_tests_finished = true;
                        test_is_running = false;
                    }
                }
                else //test is still running
                {
                    // Abort during a test: a pass where the test is not yet marked aborted calls
                    // AbortTest; once test_aborted is set, each pass waits up to 500 ms in
                    // WaitForAbort before closing the test's file.
                    if (m_all_tests_try_abort)
                    {
                        if (test_running.test_aborted)
                        {
                            if (test_running.WaitForAbort(500))
                            {
                                // After the running test has aborted, its file is closed and
                                // renamed and the remaining tests are aborted and removed as in
                                // the between-tests case; the aborted test itself stays in the
                                // list.
                                test_running.CloseFilestreamAndRename(m_com_handler, m_app_id);
                                test_is_running = false;
                                m_all_tests_finished = true;

                                for (int i = next_testing_index; i < m_current_tests.Count; i++)
                                {
                                    m_current_tests[i].AbortTest();
                                }

                                int count_rem = m_current_tests.Count - next_testing_index;
                                for (int i = 0; i < count_rem; i++)
                                {
                                    m_current_tests.RemoveAt(m_current_tests.Count - 1);
                                }
                            }
                        }
                        else
                        {
                            test_running.AbortTest();
                        }
                    }
                    else
                    {
                        try
                        {
                            // While the test runs, each pass posts a status update and then calls
                            // WaitForFinish(1000); on true the file is closed and renamed and the
                            // next pass starts the next test.
                            IAsyncResult result = status_update_handler.BeginInvoke(new object[] { test_running.test.GetName(), test_running.test.GetTestPassed() }, null, null);
                            if (result.AsyncWaitHandle.WaitOne(5000))
                            {
                                status_update_handler.EndInvoke(result);
                            }
                        }
                        catch {; }

                        if (test_running.WaitForFinish(1000))
                        {
                            test_running.CloseFilestreamAndRename(m_com_handler, m_app_id);
                            test_is_running = false;
                        }
                    }
                }
            }

            // The shared time stream is closed after the loop; m_com_handler may be null, in which
            // case there is nothing to close.
            if (m_com_handler != null)
            {
                m_com_handler.m_timestream_handler.CloseFilestream(m_app_id, m_com_handler.GetCurrentTimestamp());
            }

            // States are kept when the command line asks for it or when the user chose the
            // keep-states answer in the abort dialog.
            cWrapperFramework.m_sequence_wrapper.StopTests(cCommandLine.m_sequence_keep_states_after_test || m_abort_keep_states);

            try
            {
                // The final null update waits with no timeout so that ShowResult still sees
                // m_all_tests_finished as true and the full list: it fills the progress bar, sends
                // the false notification and calls StopRecording before the finally block resets
                // the flags.
                IAsyncResult result = status_update_handler.BeginInvoke(null, null, null);
                if (result.AsyncWaitHandle.WaitOne())
                {
                    status_update_handler.EndInvoke(result);
                }
                // The return inside try still runs the finally block, which clears the list and
                // flags after any exception too, so the next start begins from a clean state.
                return;
            }
            catch {; }
            finally
            {
                m_current_tests.Clear();
                m_all_tests_finished = false;
                m_all_tests_try_abort = false;
                m_abort_keep_states = false;
            }
        }

        /// <summary>
        /// Runs on the asynchronous delegate's thread and moves ShowResult onto the control's UI
        /// thread with Invoke, which blocks until ShowResult returns; any exception from Invoke is
        /// ignored.
        /// </summary>
        private void ShowResultCallback(object[] result)
        {
            SupportLibrary.Delegates.dVoidMethodObjectArray status_update_handler = new SupportLibrary.Delegates.dVoidMethodObjectArray(ShowResult);

            try
            {
                // The array is wrapped in a new object[] so Invoke passes it as one argument
                // instead of spreading its items; a null result arrives as a single null.
                Invoke(status_update_handler, new object[] { result });
            }
            catch {; }
        }

        /// <summary>
        /// A null result, a finished run or a failed cast all leave name empty and passed null, so
        /// the panel then shows no current test.
        /// </summary>
        private void ShowResult(object[] result)
        {
            int size = m_current_tests.Count;
            string name = "";
            bool? passed = null;

            if (result != null) 
            {
                try
                {
                    if (m_all_tests_finished == false)
                    {
                        name = (string)result[0];
                        passed = ((bool)result[1]);
                    }
                    else
                    {
                        name = "";
                        passed = null;
                    }
                }
                catch
                {
                    name = "";
                    passed = null;
                }
            }

            // An empty list clears the panel, for example after an abort before the first test,
            // where every test was removed.
            if (size == 0)
            {
                ClearStatus();
            }
            else
            {
                m_status.UpdateStatus(PropertyGrid, m_current_tests, name, passed);

                cProgressBar1.ShowProgressStatus = true;
                // When the run has ended the bar is forced full, for example 3 of 3, even after an
                // abort; otherwise it shows m_status.m_number_tests_finished, for example 1 of 3.
                if (m_all_tests_finished)
                {
                    cProgressBar1.Max = size;
                    cProgressBar1.Position = size;
                }
                else
                {
                    cProgressBar1.Max = size;
                    cProgressBar1.Position = m_status.m_number_tests_finished;
                }
            }

            // With a current test the box reads "Status - " plus its name; otherwise only
            // "Status".
            if (name != "")
            {
                name = " - " + name;
            }

            // Runs only on the final update: subscribers are told testing stopped, marks are
            // searched unless the form is about to close, and an automatic run that asked for it
            // closes the main form.
            if (m_all_tests_finished)
            {
                if (cGlobalApplication.m_test_running_notification != null)
                {
                    cGlobalApplication.m_test_running_notification(false);
                }

                StopRecording(!m_close_after_auto_testing);

                if (m_close_after_auto_testing)
                {
                    cGlobalApplication.m_probit_bench_form.Close();
                }
            }

            TestStatusBox.Text = "Status" + name;
        }

        private void ClearStatus()
        {
            // Resets the panel and leaves the bar hidden at 1 of 1.
            m_status.ClearStatus(PropertyGrid);

            cProgressBar1.ShowProgressStatus = false;

            cProgressBar1.Max = 1;
            cProgressBar1.Position = 1;
        }

        /// <summary>
        /// Returns true when the caller must not start a run: when the user cancels the abort
        /// dialog, or while a test thread is alive (the abort is requested here).
        /// </summary>
        private bool AbortTests()
        {
            DialogResult result = DialogResult.Yes;

            // The question is asked only while the button shows ABORT_TEXT; otherwise result stays
            // Yes, so an abort without the dialog never keeps states.
            if (StartBtn.Text == ABORT_TEXT)
            {
                result = cMessageBox.Show(ASK_ABORT_DIALOG, "Sequences", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, 2, 400, "Yes", "Yes, but keep states", "No");
                // Cancel leaves everything as it is and reports true so no start happens.
                if (result == DialogResult.Cancel)
                {
                    return true;
                }
            }

            // try to abort if running:
            if ((m_all_tests_thread != null) && (m_all_tests_thread.IsAlive))
            {
                // Only the first request sets the flags and arms the timer; a second request while
                // an abort is pending changes nothing and still returns true.
                if (!m_all_tests_try_abort) //already try abort active cancel lead to force abort
                {
                    m_all_tests_try_abort = true;
                    // Any answer other than Yes here is the keep-states choice, which StopTests
                    // honours at the end of the worker.
                    if (result != DialogResult.Yes)
                    { 
                        m_abort_keep_states = true;
                    }

                    // The button shows the aborting state and is disabled together with Clear and
                    // Options until StopRecording enables them again.
                    StartBtn.MediaState = cMediaCheckButton.eMediaState.ALERT_BLINK;
                    StartBtn.Text = ABORTING_TEXT;
                    StartBtn.Enabled = false;
                    ClearBtn.Enabled = false;
                    OptionsBtn.Enabled = false;

                    // Restarting the timer gives the worker FORCE_ABORT_WAIT to end on its own
                    // before AbortCheckTick aborts the thread.
                    m_abort_timer.Stop();
                    m_abort_timer.Interval = FORCE_ABORT_WAIT;
                    m_abort_timer.Start();
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Fires when the worker did not end in time; the Enabled check ignores a tick after
        /// StopRecording has already stopped the timer.
        /// </summary>
        private void AbortCheckTick(object sender, EventArgs e)
        {
            if (m_abort_timer.Enabled)
            {
                m_abort_timer.Stop();
                if ((m_all_tests_thread != null) && (m_all_tests_thread.IsAlive))
                {
                    // Thread.Abort is tried only on a live thread and its exceptions are ignored;
                    // StopRecording then restores the UI, since the worker's final update may
                    // never arrive.
                    try { m_all_tests_thread.Abort(); } catch {; }
                }
                StopRecording(true);
            }
        }

        /// <summary>
        /// Requests an abort, waits up to timeout milliseconds for the worker to end, then sends
        /// the stop notification and restores the UI whether or not the thread ended.
        /// </summary>
        private void AbortTestsAndWait(int timeout)
        {
            AbortTests();

            try
            {
                // No join when no thread was ever created; exceptions from Join are ignored.
                if (m_all_tests_thread != null)
                {
                    m_all_tests_thread.Join(timeout);
                }
            }
            catch {; }
            
            if (cGlobalApplication.m_test_running_notification != null)
            {
                cGlobalApplication.m_test_running_notification(false);
            }

            StopRecording(true);
        }

        /// <summary>
        /// Picks the log file name and folder, checks the path length, creates the folder and
        /// switches the buttons to the running state; true means the worker may start and
        /// m_file_name and m_file_path are set.
        /// </summary>
        private bool StartRecording()
        {
            if (!m_is_recording)
            {
                bool folder_validation_result = false;
                string file_name_final = "";
                string file_path_final = "";
                // With the save dialog, OK uses the entered path and name, Ignore stores them but
                // leads to the invalid-directory message and false, and any other result returns
                // false without a message.
                if (m_settings.m_ask_user_for_save_log)
                {
                    m_sequence_save_form.m_log_file_path = m_settings.m_manual_log_path;
                    m_sequence_save_form.m_log_file_name = m_settings.m_manual_log_name;
                    m_sequence_save_form.m_use_timestamp = m_settings.m_use_timestamp;
                    m_sequence_save_form.m_create_subfolder = m_settings.m_create_subfolder;

                    DialogResult result = m_sequence_save_form.ShowDialog();
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        m_settings.m_manual_log_path = m_sequence_save_form.m_log_file_path;
                        m_settings.m_manual_log_name = m_sequence_save_form.m_log_file_name;

                        file_name_final = m_settings.m_manual_log_name;
                        file_path_final = m_settings.m_manual_log_path;
                        folder_validation_result = true;
                    }
                    else if (result == System.Windows.Forms.DialogResult.Ignore)
                    {
                        m_settings.m_manual_log_path = m_sequence_save_form.m_log_file_path;
                        m_settings.m_manual_log_name = m_sequence_save_form.m_log_file_name;

                        folder_validation_result = false;
                    }
                    else
                    {
                        return false;
                    }
                }
                else            
                {
                    // Without the dialog, the configured log name and path are used as they are.
                    file_name_final = m_settings.m_log_name;
                    file_path_final = m_settings.m_log_path;

                    folder_validation_result = true;
                }

                if (folder_validation_result)
                {
                    // The timestamp goes in front of the name, and with a subfolder the folder is
                    // named after that final name, for example the path C:\Logs and name Run
                    // become C:\Logs\<time> Run with file name <time> Run.
                    if (m_settings.m_use_timestamp)
                    {
                        file_name_final = cTime.GetClockTimeNowString(cFile.timeformat) + " " + file_name_final;
                    }

                    if (m_settings.m_create_subfolder)
                    {
                        file_path_final = file_path_final + @"\" + file_name_final;
                    }

                    //Check folder name length
                    if (m_settings.m_create_subfolder)
                    {
                        string file_path_valid = "";
                        // GetValidFoldername reports success and writes the folder to use into
                        // file_path_valid, which replaces the built path.
                        folder_validation_result = cFile.GetValidFoldername(ref file_path_valid, file_path_final);

                        file_path_final = file_path_valid;
                    }

                    // The full temporary file path is measured as folder + "\" + name + ".tmp".
                    // Example: a 200-character folder and a 60-character name give 200 + 1 + 60 +
                    // 4 = 265 characters, compared with the limit; the command-line switch turns
                    // this check off.
                    if ((folder_validation_result) && ((file_path_final + @"\" + file_name_final + @".tmp").Length > cGlobalApplication.MAX_LOG_FILE_PATH_AND_NAME_LENGTH) && (!cCommandLine.m_sequence_disable_check_file_path_name_length))
                    {
                        cMessageBox.Show(INVALID_FILENAME_LENGTH, "Sequences error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                if (folder_validation_result)
                {
                    folder_validation_result = false;
                    try
                    {
                        // CreateDirectory also succeeds when the folder already exists; any
                        // exception turns into the invalid-directory message below.
                        Directory.CreateDirectory(file_path_final);
                        folder_validation_result = true;
                    }
                    catch
                    { 
                        folder_validation_result = false;                   
                    }
                }

                if (folder_validation_result)
                {
                    StartBtn.MediaState = cMediaCheckButton.eMediaState.ALERT_BLINK;
                    // ABORT_TEXT on the button is what AbortTests checks to decide whether to ask
                    // before aborting.
                    StartBtn.Text = ABORT_TEXT;
                    StartBtn.Enabled = true;
                    StartBtn.ShowProgressAnimation = true;
                    ClearBtn.Enabled = false;
                    OptionsBtn.Enabled = false;
                    TestsequencesTree.Enabled = false;
                    DLLSetSelectBox.Enabled = false;

                    // Stored for the worker, which passes them to the wrapper and to every test.
                    m_file_name = file_name_final;
                    m_file_path = file_path_final;
                }
                else
                {
                    cMessageBox.Show(INVALID_DIRECTORY, "Sequences error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return folder_validation_result;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// Ends a run on the UI side and always returns true. The abort timer is stopped first so a
        /// pending forced abort cannot fire after a normal end, then the time stream is closed, the
        /// controls are enabled again, marks are optionally searched and the wrapper's bus
        /// recording and modes are reset.
        /// </summary>
        private bool StopRecording(bool search_for_marks)
        {
            m_abort_timer.Stop();

            m_is_recording = false;

            if (m_com_handler != null)
            {
                m_com_handler.m_timestream_handler.CloseFilestream(m_app_id, m_com_handler.GetCurrentTimestamp());
            }

            StartBtn.MediaState = cMediaCheckButton.eMediaState.ALERT_GREEN;
            StartBtn.Text = START_TEXT;
            StartBtn.Enabled = true;
            StartBtn.ShowProgressAnimation = false;
            ClearBtn.Enabled = true;
            OptionsBtn.Enabled = true;
            TestsequencesTree.Enabled = true;
            DLLSetSelectBox.Enabled = true;

            if (search_for_marks)
            {
                SearchForMarks();
            }

            // The wrapper calls come last so bus recording stops and both modes are reset even
            // when no run was active.
            cWrapperFramework.m_sequence_wrapper.StopBusRecording(true);
            cWrapperFramework.m_sequence_wrapper.SetMultiMasterTransmitterMode(null);
            cWrapperFramework.m_sequence_wrapper.SetExtendedReceiverStartupTimeAfterPowerOn(null);

            return true;
        }

        /// <summary>
        /// Only STEP elements act: a step with additional data hands it to the last used DLL test
        /// set, and a step without it sends its time to the time-select subscribers.
        /// </summary>
        private void RaiseSelectNotification(ref cTimeElement element)
        {
            if (element.GetTag().Equals(eSequenceEventTag.STEP)) //Step element
            {
                string additional_data = null;
                // A failed read leaves additional_data null, which selects the time notification
                // path.
                if (!(element.GetData<string>("Step additional data", ref additional_data)))
                {
                    additional_data = null;
                }

                int test_id = -1;
                element.GetData<int>("TestID", ref test_id);

                if (additional_data != null)
                {
                    // The test set is looked up by the last used DLL name and version; when none
                    // is found the additional data is dropped.
                    cSequences.cDLLTestset dll_test = GetDLLTestset(m_last_used_dll_name, m_last_used_dll_version, false);
                    if (dll_test != null)
                    {
                        dll_test.AdditionalDataCallback(additional_data);
                    }
                }
                else
                {
                    ulong time = element.GetTime();
                    //raise event and pass time
                    if (cGlobalApplication.m_sequence_time_select_notification != null)
                    {
                        cGlobalApplication.m_sequence_time_select_notification(time);
                    }
                }
            }
        }

        /// <summary>
        /// Maps a double-clicked grid line to its time element: the line's m_line_id is used as the
        /// time index into m_sequencestream, and negative ids, a missing line or a missing stream
        /// do nothing.
        /// </summary>
        private void GridView_LineDoubleClick(object sender, int grid_table_row, int grid_table_column, cStringLine line, List<int> line_path)
        {
            if (m_sequencestream != null)
            {
                if (line != null)
                {
                    cTimeElement element = new cTimeElement();

                    if (line.m_line_id >= 0)
                    {
                        if (m_sequencestream.GetElementByTimeIndex(line.m_line_id, ref element))
                        {
                            RaiseSelectNotification(ref element);
                        }
                    }
                }
            }
        }

        private void GridView_ColumnLineClick(object sender, int grid_table_column)
        {
        }

        private void UpdateColumnHeader()
        {
        }

        /// <summary>
        /// Clamps the combo box index into the range of m_dll_testsets. Example: with 3 sets, -1
        /// stays -1 (nothing selected) and 5 becomes 2; the select label shows only when nothing is
        /// selected, and the tree is rebuilt for the current set.
        /// </summary>
        private void DLLSetSelectBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_current_selected_dll_testset_index = DLLSetSelectBox.SelectedIndex;
            if (m_current_selected_dll_testset_index < 0)
            {
                m_current_selected_dll_testset_index = -1;
            }
            if (m_current_selected_dll_testset_index >= m_dll_testsets.Count)
            {
                m_current_selected_dll_testset_index = m_dll_testsets.Count - 1;
            }

            if (m_current_selected_dll_testset_index >= 0)
            {
                SelectLabel.Visible = false;
            }
            else
            {
                SelectLabel.Visible = true;
            }

            cSequences.cTreeBuilder.BuildTree(GetCurrentSelectedDLLTestset(), TestsequencesTree, true);
            Refresh();
        }

        private void SelectLabel_Click(object sender, EventArgs e)
        {
            // Clicking the label toggles the combo box's drop-down list.
            DLLSetSelectBox.DroppedDown = !DLLSetSelectBox.DroppedDown;
        }

        /// <summary>
        /// Both mark lists become null and both indices -1, and the error box is refreshed to
        /// match.
        /// </summary>
        private void ClearMarkSearch()
        {
            m_current_marks_all_list = null;
            m_current_test_marks_all_index = -1;
            m_current_marks_errors_only_list = null;
            m_current_marks_errors_only_index = -1;

            UpdateErrorBox();
        }

        /// <summary>
        /// Called by StopRecording(true) after a run: it collects all line markers and, through
        /// GetLineMarkers(0), the list kept as errors-only, then refreshes the error box.
        /// </summary>
        private void SearchForMarks()
        {
            ClearMarkSearch();

            m_current_marks_all_list = GridView.GetLineMarkers();
            m_current_marks_errors_only_list = GridView.GetLineMarkers(0);

            UpdateErrorBox();
        }
    }
}
