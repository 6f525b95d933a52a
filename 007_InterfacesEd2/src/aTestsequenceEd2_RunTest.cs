/*
 * Runs one test, choosing its setup from m_part_type and test_is_preamble. Each run keeps one
 * order: set standard addresses 2 to 7 on mySequenceControl2, send the message event, apply start
 * states unless no_hardware_test is set, start TestThread on a new thread under m_thread_lock
 * unless test_state shows an abort, wait on Join, apply end states, then report the result from
 * test_state. Outside the preamble, parts 101 to 105, 153 and 34x need their
 * m_preamble_has_run_once flag or are skipped. Parts 102, 103 and 105 can repeat the run per
 * logical unit and fold coverage into m_all_units_tested.
 */
using GeneralInterfaces;
using Constants2 = ProbitConstants.DALI.Constants2;
using System;
using System.Globalization;
using System.Threading;

namespace InterfacesEd2
{
    public abstract partial class aTestsequenceEd2 : aTestsequence
    {
        //--------------------------------------------------------------
        protected override void RunTest()
        {
            // Set default
            this.m_testparameters.m_all_units_tested = true;

            // Part 101 has no logical-unit handling: the preamble and the later tests each make
            // one threaded pass with every standard address in its None form. Nothing on the 101
            // path in this method changes m_all_units_tested after it is set to true above, so any
            // change to that flag during a 101 run can only come from code called here.
            if (this.m_part_type == ePartType._101)
            {
                // Pr³ft das gesamte Sytem
                if (this.test_is_preamble)
                {
                    // Damit der Teil der in der MessageEvent aufgerufen wird in allen F‰llen gleich ist
                    mySequenceControl2.SetStandardAddress2(Constants2.eDeviceAddressType.None, null);
                    // Address 3 is reset here together with addresses 2, 4, 5, 6 and 7. A per-unit
                    // run of part 102 or 103 leaves a short address in address 2 or 3, and this
                    // reset replaces it before the message event reads the addresses.
                    mySequenceControl2.SetStandardAddress3(Constants2.eDeviceAddressType.None, null);
                    // Address 4 pairs a device part with an instance part. Both halves are None
                    // for part 101. Part 103 is the only caller in this method that fills the
                    // instance half, with the sub-part type.
                    mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.None, null, Constants2.eInstanceAddressType.None, null);
                    // Address 5 pairs a device part with a feature part. Both halves are None, so
                    // the message event carries no feature reference for part 101.
                    mySequenceControl2.SetStandardAddress5(Constants2.eDeviceAddressType.None, null, Constants2.eFeatureAddressType.None, null);
                    // The event address takes NoEventAddress with two numeric zeros rather than
                    // nulls. Keep the zeros if this call is copied, because the other address
                    // setters use null for their empty parts instead.
                    mySequenceControl2.SetStandardAddress6(Constants2.eEventAddressType.NoEventAddress, 0, 0);
                    // Address 7 takes a 105 device address type. It stays None on every path
                    // except the per-unit loop of part 105, which fills it with the unit's refIdx.
                    mySequenceControl2.SetStandardAddress7(Constants2.eDevice105AddressType.None, null);                    

                    // Meldung aktivieren
                    myMessageControl.MessageEventTest(this.m_dll_name, this.m_dll_version, this.m_part, this.m_chapter, this.m_name, this.m_additional_info);

                    // PowerOn-Input setzen
                    if (!no_hardware_test)
                        mySequenceControl2.SetDefaultStateStart2(
                            cBoolHandler.ToQoolDefault(power_on_at_start),
                            cBoolHandler.ToQoolDefault(dali_connected_at_start),
                            cBoolHandler.ToQoolDefault(bps_enable_at_start),
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange
                            );
                    // Thread for test
                    lock (this.m_thread_lock)
                    {
                        // stop thread gracefully
                        if (!this.test_state.test_aborted)
                        {
                            // Creating and starting the thread sit in a try with an empty catch.
                            // If either step throws, RunTest still goes on to Join, the end states
                            // and the result report, with no separate error path.
                            try
                            {
                                // A new Thread is made for every pass and is never reused.
                                // TestThread carries the test body while this method blocks on
                                // Join below.
                                this.thread_Testsequence = new Thread(this.TestThread);
                                // Both the formatting culture and the UI culture are set to
                                // invariant before Start. Number and text formatting inside
                                // TestThread then does not follow the regional settings of the
                                // test machine.
                                this.thread_Testsequence.CurrentCulture = CultureInfo.InvariantCulture;
                                this.thread_Testsequence.CurrentUICulture = CultureInfo.InvariantCulture;
                                // Start returns at once and the lock is released right after it.
                                // For any other code that takes m_thread_lock, the abort check,
                                // the creation and the start of the thread therefore happen as one
                                // step.
                                this.thread_Testsequence.Start();
                            }
                            catch { }
                        }
                    }

                    // Join runs outside the lock, so m_thread_lock stays free for the whole test
                    // run. If no thread was started in this pass, Join is called on whatever
                    // thread_Testsequence holds. After any earlier pass that value is null, and
                    // the empty catch absorbs the resulting exception.
                    try
                    {
                        this.thread_Testsequence.Join();    // wait until finished
                    }
                    catch { }
                    // Clearing the field after Join means that a later pass which does not create
                    // a thread, for example because of an abort, finds null rather than the thread
                    // that has already finished.
                    this.thread_Testsequence = null;
                    // PowerOn-Input reset
                    if (!no_hardware_test)
                        mySequenceControl2.SetDefaultStateStop2(
                            cBoolHandler.ToQoolNoChange(power_on_at_end),
                            cBoolHandler.ToQoolNoChange(dali_connected_at_end),
                            cBoolHandler.ToQoolNoChange(bps_enable_at_end),
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset
                            );

                    // Meldung aktivieren
                    myMessageControl.MessageEventTestResult(this.test_state.test_passed, this.test_state.test_aborted, this.test_state.error_references, this.test_state.warning_references, this.test_state.report_references, this.m_testparameters.m_all_units_tested);
                }
                else
                {
                    // A non-preamble 101 test runs only once m_preamble_has_run_once_101 is true.
                    // This method reads that flag but never sets it. When the flag is false, the
                    // skip branch below runs and no address setup, message event or hardware state
                    // change takes place.
                    if (this.m_testparameters.m_preamble_has_run_once_101)
                    {
                        // Damit der Teil der in der MessageEvent aufgerufen wird in allen F‰llen gleich ist
                        mySequenceControl2.SetStandardAddress2(Constants2.eDeviceAddressType.None, null);
                        // This is the same address reset as in the 101 preamble. Both 101 paths
                        // must send the message event with identical empty addresses, so a change
                        // to one block has to be repeated in the other.
                        mySequenceControl2.SetStandardAddress3(Constants2.eDeviceAddressType.None, null);
                        mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.None, null, Constants2.eInstanceAddressType.None, null);
                        mySequenceControl2.SetStandardAddress5(Constants2.eDeviceAddressType.None, null, Constants2.eFeatureAddressType.None, null);
                        mySequenceControl2.SetStandardAddress6(Constants2.eEventAddressType.NoEventAddress, 0, 0);
                        // With all six addresses empty, the 101 test is announced as a single
                        // whole-system run with no unit, instance, feature, event or 105 device
                        // reference.
                        mySequenceControl2.SetStandardAddress7(Constants2.eDevice105AddressType.None, null);                     

                        // Meldung aktivieren
                        myMessageControl.MessageEventTest(this.m_dll_name, this.m_dll_version, this.m_part, this.m_chapter, this.m_name, this.m_additional_info);

                        // PowerOn-Input setzen
                        if (!no_hardware_test)
                            mySequenceControl2.SetDefaultStateStart2(
                                cBoolHandler.ToQoolDefault(power_on_at_start),
                                cBoolHandler.ToQoolDefault(dali_connected_at_start),
                                cBoolHandler.ToQoolDefault(bps_enable_at_start),
                                eQool.NoChange,
                                eQool.NoChange,
                                eQool.NoChange,
                                eQool.NoChange,
                                eQool.NoChange,
                                eQool.NoChange,
                                eQool.NoChange
                                );
                        // Thread for test
                        lock (this.m_thread_lock)
                        {
                            // stop thread gracefully
                            if (!this.test_state.test_aborted)
                            {
                                // The abort check just above guards this start. If test_state
                                // already shows an abort, no thread is created, and the method
                                // still restores the end states and reports the result from
                                // test_state.
                                try
                                {
                                    // A fresh thread per non-preamble 101 test keeps it apart from
                                    // the preamble's thread, which Join has already finished and
                                    // which has already been cleared from the field.
                                    this.thread_Testsequence = new Thread(this.TestThread);
                                    this.thread_Testsequence.CurrentCulture = CultureInfo.InvariantCulture;
                                    // The UI culture is set alongside the formatting culture, so
                                    // resource lookups inside TestThread also use the invariant
                                    // culture.
                                    this.thread_Testsequence.CurrentUICulture = CultureInfo.InvariantCulture;
                                    this.thread_Testsequence.Start();
                                }
                                catch { }
                            }
                        }

                        // Whatever Join throws here is dropped. The result reported below
                        // therefore comes only from test_state, not from any exception raised in
                        // this method.
                        try
                        {
                            this.thread_Testsequence.Join();    // wait until finished
                        }
                        catch { }
                        // The field is reset before the end states are applied, so code that holds
                        // m_thread_lock and inspects thread_Testsequence during the stop sequence
                        // sees no thread.
                        this.thread_Testsequence = null;
                        // PowerOn-Input reset
                        if (!no_hardware_test)
                            mySequenceControl2.SetDefaultStateStop2(
                            cBoolHandler.ToQoolNoChange(power_on_at_end),
                            cBoolHandler.ToQoolNoChange(dali_connected_at_end),
                            cBoolHandler.ToQoolNoChange(bps_enable_at_end),
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset
                            );

                        // Meldung aktivieren
                        myMessageControl.MessageEventTestResult(this.test_state.test_passed, this.test_state.test_aborted, this.test_state.error_references, this.test_state.warning_references, this.test_state.report_references, this.m_testparameters.m_all_units_tested);
                    }
                    else
                    {
                        // SetSkipped gets true and a reason naming the missing 101 preamble, and
                        // SkipTest follows. On this path the method itself sends neither
                        // MessageEventTest nor MessageEventTestResult.
                        this.SetSkipped(true, "101 preamble is missing or not run properly");
                        // Rest of test ist skipped
                        SkipTest();
                    }
                }
            }
            else if (this.m_part_type == ePartType._102)
            {
                // For part 102 the preamble makes one pass over the whole system, while later
                // tests may loop over the logical units that m_global_102 holds.
                if (this.test_is_preamble)
                {
                    // The unit index in the shared 102 state is reset to 0 before the preamble
                    // runs. TestThread then does not start from the last unit that an earlier
                    // iterating test left there.
                    this.m_global_102.currentUnderTestLogicalUnit = 0;
                    // Damit der Teil der in der MessageEvent aufgerufen wird in allen F‰llen gleich ist
                    mySequenceControl2.SetStandardAddress2(Constants2.eDeviceAddressType.None, null);
                    // The preamble addresses no single unit, so address 2 is also None here. This
                    // differs from the per-unit loop below, where address 2 carries the unit
                    // index.
                    mySequenceControl2.SetStandardAddress3(Constants2.eDeviceAddressType.None, null);
                    mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.None, null, Constants2.eInstanceAddressType.None, null);
                    mySequenceControl2.SetStandardAddress5(Constants2.eDeviceAddressType.None, null, Constants2.eFeatureAddressType.None, null);
                    mySequenceControl2.SetStandardAddress6(Constants2.eEventAddressType.NoEventAddress, 0, 0);
                    // All addresses are now empty. That matches the state in which the 102
                    // preamble presumably records units, since this code reads logicalUnit only
                    // after the preamble flag is set.
                    mySequenceControl2.SetStandardAddress7(Constants2.eDevice105AddressType.None, null);                    

                    // Meldung aktivieren
                    myMessageControl.MessageEventTest(this.m_dll_name, this.m_dll_version, this.m_part, this.m_chapter, this.m_name, this.m_additional_info);

                    // PowerOn-Input setzen
                    if (!no_hardware_test)
                        mySequenceControl2.SetDefaultStateStart2(
                            cBoolHandler.ToQoolDefault(power_on_at_start),
                            cBoolHandler.ToQoolDefault(dali_connected_at_start),
                            cBoolHandler.ToQoolDefault(bps_enable_at_start),
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange
                            );
                    // Thread for test
                    lock (this.m_thread_lock)
                    {
                        // stop thread gracefully
                        if (!this.test_state.test_aborted)
                        {
                            // This is the same guarded start as part 101. An abort seen under the
                            // lock means no thread for the 102 preamble.
                            try
                            {
                                // TestThread runs the preamble body on this new thread. Any units
                                // it records in m_global_102 are what the per-unit loop later
                                // walks.
                                this.thread_Testsequence = new Thread(this.TestThread);
                                this.thread_Testsequence.CurrentCulture = CultureInfo.InvariantCulture;
                                this.thread_Testsequence.CurrentUICulture = CultureInfo.InvariantCulture;
                                // Starting under the lock ties the start to the abort check, so
                                // code that sets the abort under the same lock cannot slip in
                                // between the check and Start.
                                this.thread_Testsequence.Start();
                            }
                            catch { }
                        }
                    }

                    // The 102 preamble waits on Join like every other path, so the end states are
                    // applied only after TestThread returns or after Join fails.
                    try
                    {
                        this.thread_Testsequence.Join();    // wait until finished
                    }
                    catch { }
                    // The field is null again before the end states, as on the other paths, so the
                    // next pass starts from an empty thread reference.
                    this.thread_Testsequence = null;
                    // PowerOn-Input reset
                    if (!no_hardware_test)
                        mySequenceControl2.SetDefaultStateStop2(
                        cBoolHandler.ToQoolNoChange(power_on_at_end),
                            cBoolHandler.ToQoolNoChange(dali_connected_at_end),
                            cBoolHandler.ToQoolNoChange(bps_enable_at_end),
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset
                            );

                    // Meldung aktivieren
                    myMessageControl.MessageEventTestResult(this.test_state.test_passed, this.test_state.test_aborted, this.test_state.error_references, this.test_state.warning_references, this.test_state.report_references, this.m_testparameters.m_all_units_tested);
                }
                else
                {
                    // A non-preamble 102 test has three gates in turn: the preamble flag, a
                    // non-empty unit list, then at least one qualifying unit. Each failed gate
                    // gives its own skip reason.
                    if (this.m_testparameters.m_preamble_has_run_once_102)
                    {
                        // Count 0 means the preamble recorded no units, so nothing could be
                        // addressed. The test is skipped, not run against the whole system.
                        if (this.m_global_102.logicalUnit.Count == 0)
                        {
                            // The reason text suggests a missing preamble, but this branch is
                            // reached with m_preamble_has_run_once_102 already true, so an empty
                            // list after a completed preamble also lands here.
                            this.SetSkipped(true, "no 102 logical units detected (preamble missing?)");
                            // Rest of test ist skipped
                            SkipTest();
                        }
                        else
                        {
                            // Here skiptest being true means the test runs. It becomes true when
                            // m_sub_part_type is null, or when at least one unit has runTests set
                            // and passes IsCapable for that sub-part type.
                            bool skiptest = false;
                            // m_sub_part_type is nullable. Only when it has a value are units
                            // filtered by capability. For example, with units 0 to 2, a sub-part
                            // type set, unit 0 capable but runTests false, and unit 1 capable with
                            // runTests true, the loop stops at unit 1 with skiptest true.
                            if (this.m_sub_part_type != null)
                            {
                                // check if any unit qualifies for testing
                                for (int logicalunit = 0; logicalunit < this.m_global_102.logicalUnit.Count; logicalunit++)
                                {
                                    // check if we need to run tesst on this unit, if sub type is null (101,102) run for all
                                    if (this.m_global_102.logicalUnit[logicalunit].runTests && this.m_global_102.logicalUnit[logicalunit].IsCapable((int)this.m_sub_part_type.Value))
                                    {
                                        // One qualifying unit is enough to run the test. Units
                                        // that are not capable are dealt with again, one by one,
                                        // in the iterating loop.
                                        skiptest = true;
                                        // The break stops the scan at the first qualifying unit,
                                        // so later units are not checked here.
                                        break;
                                    }

                                }
                            }
                            else
                                // subtype == null  run lt (101,102) for all
                                skiptest = true;

                            // If no unit has both runTests and the capability, skiptest stays
                            // false and the else branch skips with the capability reason.
                            if (skiptest)
                            {
                                // iterate over all detected logical units
                                if (this.test_iterates_over_logical_units)
                                {
                                    // iterations counts units that either finished Join without an
                                    // exception or were deliberately not run because they lack the
                                    // capability. It is compared with the unit count after the
                                    // loop.
                                    int iterations = 0;
                                    // A single MessageEventTest opens the whole test before the
                                    // loop. Each unit then gets its own MessageEventTestUnit
                                    // inside the loop.
                                    this.myMessageControl.MessageEventTest(this.m_dll_name, this.m_dll_version, this.m_part, this.m_chapter, this.m_name, this.m_additional_info);

                                    // Units are visited in index order, and the index itself
                                    // serves as the unit's short address in address 2 and in the
                                    // unit message events.
                                    for (int logicalunit = 0; logicalunit < this.m_global_102.logicalUnit.Count; logicalunit++)
                                    {
                                        // check if we need to run tesst on this unit
                                        if (this.m_global_102.logicalUnit[logicalunit].runTests)
                                        {
                                            // performtest is decided per unit: with a sub-part
                                            // type it is IsCapable for that type, and with none it
                                            // is true.
                                            bool performtest = false;
                                            if (this.m_sub_part_type != null)
                                                performtest = this.m_global_102.logicalUnit[logicalunit].IsCapable((int)this.m_sub_part_type.Value);
                                            else
                                                performtest = true;

                                            // A unit that is enabled but not capable is reported
                                            // as skipped through the true argument to
                                            // MessageEventTestUnit, yet it still counts towards
                                            // iterations, so it does not lower m_all_units_tested.
                                            if (performtest)
                                            {
                                                // The index goes into the shared 102 state before
                                                // the addresses are set and the thread starts, so
                                                // TestThread sees this unit as the one under test.
                                                this.m_global_102.currentUnderTestLogicalUnit = logicalunit;
                                                // Damit der Teil der in der MessageEvent aufgerufen wird in allen F‰llen gleich ist
                                                // 102+ 101/103 tests for device-type 0 (101/103) uses type 3
                                                mySequenceControl2.SetStandardAddress2(Constants2.eDeviceAddressType.A2_ShortAddress, this.m_global_102.currentUnderTestLogicalUnit);
                                                // Only address 2 carries the unit here, as
                                                // A2_ShortAddress with the unit index. Addresses 3
                                                // to 6 are cleared so that nothing from a 103 run
                                                // remains.
                                                mySequenceControl2.SetStandardAddress3(Constants2.eDeviceAddressType.None, null);
                                                mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.None, null, Constants2.eInstanceAddressType.None, null);
                                                mySequenceControl2.SetStandardAddress5(Constants2.eDeviceAddressType.None, null, Constants2.eFeatureAddressType.None, null);
                                                mySequenceControl2.SetStandardAddress6(Constants2.eEventAddressType.NoEventAddress, 0, 0);
                                                
                                                // Address 7 is cleared per unit as well, because the
                                                // part 105 loop can leave a device address in it.
                                                mySequenceControl2.SetStandardAddress7(Constants2.eDevice105AddressType.None, null);

                                                // Meldung aktivieren
                                                this.myMessageControl.MessageEventTestUnit(this.m_global_102.currentUnderTestLogicalUnit, false, "Control gear unit");

                                                // PowerOn-Input setzen
                                                if (!no_hardware_test)
                                                    mySequenceControl2.SetDefaultStateStart2(
                                                        cBoolHandler.ToQoolDefault(power_on_at_start),
                                                        cBoolHandler.ToQoolDefault(dali_connected_at_start),
                                                        cBoolHandler.ToQoolDefault(bps_enable_at_start),
                                                        eQool.NoChange,
                                                        eQool.NoChange,
                                                        eQool.NoChange,
                                                        eQool.NoChange,
                                                        eQool.NoChange,
                                                        eQool.NoChange,
                                                        eQool.NoChange
                                                        );
                                                // Thread for test
                                                lock (this.m_thread_lock)
                                                {
                                                    // stop thread gracefully
                                                    if (!this.test_state.test_aborted)
                                                    {
                                                        // Inside the loop, a failed start clears
                                                        // m_all_units_tested, unlike the single-pass paths
                                                        // whose catch blocks are empty.
                                                        try
                                                        {
                                                            // Each unit gets its own thread. TestThread reads
                                                            // the current unit from m_global_102, which was set
                                                            // just above.
                                                            this.thread_Testsequence = new Thread(this.TestThread);
                                                            this.thread_Testsequence.CurrentCulture = CultureInfo.InvariantCulture;
                                                            this.thread_Testsequence.CurrentUICulture = CultureInfo.InvariantCulture;
                                                            // When the start succeeds, the lock is released, and
                                                            // Join below then waits for this unit's run before
                                                            // the next unit is set up.
                                                            this.thread_Testsequence.Start();
                                                        }
                                                        catch { this.m_testparameters.m_all_units_tested = false; }
                                                    }
                                                    else
                                                        this.m_testparameters.m_all_units_tested = false;
                                                }

                                                // iterations is incremented only after Join returns.
                                                // If Join throws, for example because no thread was
                                                // started after an abort, the unit is not counted
                                                // and the catch clears m_all_units_tested.
                                                try
                                                {
                                                    this.thread_Testsequence.Join();    // wait until finished
                                                    // A counted unit is one whose thread was joined
                                                    // normally. Whether the test passed on that unit is
                                                    // tracked separately in test_state.
                                                    iterations++;
                                                   
                                                }
                                                catch { this.m_testparameters.m_all_units_tested = false; }
                                                // Clearing the field per unit means an abort on a
                                                // later unit leaves null here, so its Join goes to
                                                // the catch instead of rejoining the previous unit's
                                                // thread.
                                                this.thread_Testsequence = null;
                                                // PowerOn-Input reset
                                                if (!no_hardware_test)
                                                    mySequenceControl2.SetDefaultStateStop2(
                                                        cBoolHandler.ToQoolNoChange(power_on_at_end),
                                                        cBoolHandler.ToQoolNoChange(dali_connected_at_end),
                                                        cBoolHandler.ToQoolNoChange(bps_enable_at_end),
                                                        eQool.Reset,
                                                        eQool.Reset,
                                                        eQool.Reset,
                                                        eQool.Reset,
                                                        eQool.Reset,
                                                        eQool.Reset,
                                                        eQool.Reset
                                                        );
                                            }
                                            else
                                            {
                                                // Meldung aktivieren
                                                this.myMessageControl.MessageEventTestUnit(logicalunit, true, "Control gear unit");
                                              
                                                // we need to add the new test to iterations for summing up
                                                 iterations++;
                                            }
                                        }
                                        else
                                        {
                                            // Meldung aktivieren
                                            this.myMessageControl.MessageEventTestUnit(logicalunit, true, "Control gear unit");
                                            // A unit with runTests false is reported as skipped
                                            // and clears m_all_units_tested directly. It is also
                                            // missing from iterations, so the check after the loop
                                            // fails as well.
                                            this.m_testparameters.m_all_units_tested = false;
                                        }
                                    }
                                    // Worked example: with 3 units, unit 1 not capable and the
                                    // other two joined normally, iterations is 3 and the flag
                                    // stays true. If unit 2 had runTests false instead, iterations
                                    // would be 2 and the flag would be false.
                                    this.m_testparameters.m_all_units_tested &= (iterations == this.m_global_102.logicalUnit.Count);
                                    // Meldung aktivieren
                                    myMessageControl.MessageEventTestResult(this.test_state.test_passed, this.test_state.test_aborted, this.test_state.error_references, this.test_state.warning_references, this.test_state.report_references, this.m_testparameters.m_all_units_tested, this.m_global_102.logicalUnit.Count);
                                }
                                else
                                {
                                    // When the test does not iterate over units, it makes one pass
                                    // with unit index 0 in the shared state and all addresses
                                    // empty, so TestThread handles unit selection itself.
                                    this.m_global_102.currentUnderTestLogicalUnit = 0;
                                    // Damit der Teil der in der MessageEvent aufgerufen wird in allen F‰llen gleich ist
                                    // 101/102/103
                                    mySequenceControl2.SetStandardAddress2(Constants2.eDeviceAddressType.None, null);
                                    // Address 3 is cleared as in the single-pass 101 layout,
                                    // because this non-iterating 102 run uses no per-unit
                                    // addressing.
                                    mySequenceControl2.SetStandardAddress3(Constants2.eDeviceAddressType.None, null);
                                    mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.None, null, Constants2.eInstanceAddressType.None, null);
                                    mySequenceControl2.SetStandardAddress5(Constants2.eDeviceAddressType.None, null, Constants2.eFeatureAddressType.None, null);
                                    mySequenceControl2.SetStandardAddress6(Constants2.eEventAddressType.NoEventAddress, 0, 0);
                                    // With address 7 cleared last, the message event below
                                    // describes a plain whole-test run, not a unit.
                                    mySequenceControl2.SetStandardAddress7(Constants2.eDevice105AddressType.None, null);

                                    // Meldung aktivieren
                                    myMessageControl.MessageEventTest(this.m_dll_name, this.m_dll_version, this.m_part, this.m_chapter, this.m_name, this.m_additional_info);

                                    // PowerOn-Input setzen
                                    if (!no_hardware_test)
                                        mySequenceControl2.SetDefaultStateStart2(
                                            cBoolHandler.ToQoolDefault(power_on_at_start),
                                            cBoolHandler.ToQoolDefault(dali_connected_at_start),
                                            cBoolHandler.ToQoolDefault(bps_enable_at_start),
                                            eQool.NoChange,
                                            eQool.NoChange,
                                            eQool.NoChange,
                                            eQool.NoChange,
                                            eQool.NoChange,
                                            eQool.NoChange,
                                            eQool.NoChange
                                            );
                                    // Thread for test
                                    lock (this.m_thread_lock)
                                    {
                                        // stop thread gracefully
                                        if (!this.test_state.test_aborted)
                                        {
                                            // In this non-iterating path a failed start is
                                            // absorbed by an empty catch, so m_all_units_tested
                                            // keeps the true set at the top of the method.
                                            try
                                            {
                                                // One thread covers the whole non-iterating test, so
                                                // no per-unit counting follows it.
                                                this.thread_Testsequence = new Thread(this.TestThread);
                                                this.thread_Testsequence.CurrentCulture = CultureInfo.InvariantCulture;
                                                this.thread_Testsequence.CurrentUICulture = CultureInfo.InvariantCulture;
                                                // Start is the last step inside the try. A failure
                                                // here leaves the field holding an unstarted thread,
                                                // which Join below then meets.
                                                this.thread_Testsequence.Start();
                                            }
                                            catch { }
                                        }
                                    }

                                    // Exceptions from Join are ignored here, and no count or flag
                                    // depends on Join in this path.
                                    try
                                    {
                                        this.thread_Testsequence.Join();    // wait until finished
                                    }
                                    catch { }
                                    // The field is cleared before the end states for the
                                    // non-iterating 102 run, just as in the per-unit loop.
                                    this.thread_Testsequence = null;
                                    // PowerOn-Input reset
                                    if (!no_hardware_test)
                                        mySequenceControl2.SetDefaultStateStop2(
                                        cBoolHandler.ToQoolNoChange(power_on_at_end),
                            cBoolHandler.ToQoolNoChange(dali_connected_at_end),
                            cBoolHandler.ToQoolNoChange(bps_enable_at_end),
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset
                            );
                                    // Meldung aktivieren
                                    myMessageControl.MessageEventTestResult(this.test_state.test_passed, this.test_state.test_aborted, this.test_state.error_references, this.test_state.warning_references, this.test_state.report_references, this.m_testparameters.m_all_units_tested);

                                }
                            }
                            else
                            {
                                // This skip is reached when a sub-part type is set and no unit has
                                // both runTests and IsCapable for it.
                                this.SetSkipped(true, "no capable logical units found");
                                // Rest of test ist skipped
                                SkipTest();
                            }
                        }
                    }
                    else
                    {
                        // The 102 preamble flag is false, so neither the unit list nor the
                        // capabilities are checked and the test is skipped at once.
                        this.SetSkipped(true, "102 preamble is missing or not run properly");
                        // Rest of test ist skipped
                        SkipTest();
                    }
                }
            }
            else if (this.m_part_type == ePartType._103)
            {
                // For part 103 the preamble can already name an instance type in address 4, unlike
                // the preambles of 101 and 102.
                if (this.test_is_preamble)
                {
                    // The 103 unit index is reset to 0 before the preamble, so TestThread does not
                    // start from a unit left by an earlier 103 loop.
                    this.m_global_103.currentUnderTestLogicalUnit = 0;
                    // Damit der Teil der in der MessageEvent aufgerufen wird in allen F‰llen gleich ist
                    mySequenceControl2.SetStandardAddress2(Constants2.eDeviceAddressType.None, null);
                    mySequenceControl2.SetStandardAddress3(Constants2.eDeviceAddressType.None, null);
                    // When a sub-part type is set, it goes into the instance half of address 4 as
                    // InstanceType, cast to byte. The null check comes first because casting an
                    // empty nullable throws InvalidOperationException.
                    if (this.m_sub_part_type != null)
                        mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.None, null, Constants2.eInstanceAddressType.InstanceType, (byte)this.m_sub_part_type);
                    else
                        mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.None, null, Constants2.eInstanceAddressType.None, null);

                    // Address 5 stays empty in the 103 preamble. Only the per-unit 103 loop puts
                    // the unit's short address into the device half of address 5.
                    mySequenceControl2.SetStandardAddress5(Constants2.eDeviceAddressType.None, null, Constants2.eFeatureAddressType.None, null);
                    mySequenceControl2.SetStandardAddress6(Constants2.eEventAddressType.NoEventAddress, 0, 0);
                    // Address 7 is cleared for the 103 preamble, so a device reference from a part
                    // 105 run does not reach the message event.
                    mySequenceControl2.SetStandardAddress7(Constants2.eDevice105AddressType.None, null);                    

                    // Meldung aktivieren
                    myMessageControl.MessageEventTest(this.m_dll_name, this.m_dll_version, this.m_part, this.m_chapter, this.m_name, this.m_additional_info);

                    // PowerOn-Input setzen
                    if (!no_hardware_test)
                        mySequenceControl2.SetDefaultStateStart2(
                            cBoolHandler.ToQoolDefault(power_on_at_start),
                            cBoolHandler.ToQoolDefault(dali_connected_at_start),
                            cBoolHandler.ToQoolDefault(bps_enable_at_start),
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange
                            );
                    // Thread for test
                    lock (this.m_thread_lock)
                    {
                        // stop thread gracefully
                        if (!this.test_state.test_aborted)
                        {
                            // The abort check is as in the other preambles. No multi-master
                            // settings are made on the 103 preamble path before the thread starts.
                            try
                            {
                                // TestThread runs the 103 preamble. Its results later appear in
                                // m_global_103, such as logicalUnit and multiMasterControlDevice,
                                // which this method reads.
                                this.thread_Testsequence = new Thread(this.TestThread);
                                this.thread_Testsequence.CurrentCulture = CultureInfo.InvariantCulture;
                                this.thread_Testsequence.CurrentUICulture = CultureInfo.InvariantCulture;
                                // Once started, the preamble thread runs while this method blocks
                                // on Join below.
                                this.thread_Testsequence.Start();
                            }
                            catch { }
                        }
                    }

                    // Join waits for the 103 preamble. A failing Join is dropped, and the result
                    // still comes from test_state.
                    try
                    {
                        this.thread_Testsequence.Join();    // wait until finished
                    }
                    catch { }
                    // The field is cleared before SetDefaultStateStop2, the same order as on every
                    // other path.
                    this.thread_Testsequence = null;
                    // PowerOn-Input reset
                    if (!no_hardware_test)
                        mySequenceControl2.SetDefaultStateStop2(
                             cBoolHandler.ToQoolNoChange(power_on_at_end),
                            cBoolHandler.ToQoolNoChange(dali_connected_at_end),
                            cBoolHandler.ToQoolNoChange(bps_enable_at_end),
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset
                            );

                    // Meldung aktivieren
                    myMessageControl.MessageEventTestResult(this.test_state.test_passed, this.test_state.test_aborted, this.test_state.error_references, this.test_state.warning_references, this.test_state.report_references, this.m_testparameters.m_all_units_tested);
                }
                else
                {
                    // Non-preamble 103 tests need m_preamble_has_run_once_103. Past that gate, an
                    // empty unit list is not always a skip, unlike part 102.
                    if (this.m_testparameters.m_preamble_has_run_once_103)
                    {
                        // With no 103 units there are three outcomes. If multiMasterControlDevice
                        // is set, the test is skipped. If not, multi-master-only tests are skipped
                        // and other tests make one plain pass.
                        if (this.m_global_103.logicalUnit.Count == 0)
                        {
                            // no dedicated 103 logical units found
                            if (!this.m_global_103.multiMasterControlDevice)
                            {
                                // only run 103 tests if explicitly requested
                                if (this.test_is_multi_master_only)
                                {
                                    // This SetSkipped call passes a third true argument that no
                                    // other skip in this method uses. It marks the no-multi-master
                                    // case differently from the other skip reasons.
                                    this.SetSkipped(true, "no multi master device", true);
                                    // Rest of test ist skipped
                                    SkipTest();
                                }
                                else
                                {
                                    // The fallback pass for a device with no 103 units starts at
                                    // unit index 0 with addresses 2, 3, 5, 6 and 7 empty.
                                    this.m_global_103.currentUnderTestLogicalUnit = 0;
                                    // Damit der Teil der in der MessageEvent aufgerufen wird in allen F‰llen gleich ist
                                    mySequenceControl2.SetStandardAddress2(Constants2.eDeviceAddressType.None, null);
                                    // Address 3 stays empty because there is no unit short address
                                    // to put in it.
                                    mySequenceControl2.SetStandardAddress3(Constants2.eDeviceAddressType.None, null);
                                    // As in the preamble, the sub-part type goes into the instance
                                    // half of address 4 only when it has a value, which keeps the
                                    // byte cast off an empty nullable.
                                    if (this.m_sub_part_type != null)
                                        mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.None, null, Constants2.eInstanceAddressType.InstanceType, (byte)this.m_sub_part_type);
                                    else
                                        mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.None, null, Constants2.eInstanceAddressType.None, null);

                                    // Address 5 remains empty. No SetMultiMasterTransmitterMode or
                                    // startup-time call is made on this fallback path, unlike the
                                    // other non-preamble 103 runs.
                                    mySequenceControl2.SetStandardAddress5(Constants2.eDeviceAddressType.None, null, Constants2.eFeatureAddressType.None, null);
                                    mySequenceControl2.SetStandardAddress6(Constants2.eEventAddressType.NoEventAddress, 0, 0);
                                    // Clearing address 7 completes the layout for the fallback
                                    // pass before the message event.
                                    mySequenceControl2.SetStandardAddress7(Constants2.eDevice105AddressType.None, null);
                                    
                                    // Meldung aktivieren
                                    myMessageControl.MessageEventTest(this.m_dll_name, this.m_dll_version, this.m_part, this.m_chapter, this.m_name, this.m_additional_info);

                                    // PowerOn-Input setzen
                                    if (!no_hardware_test)
                                        mySequenceControl2.SetDefaultStateStart2(
                                            cBoolHandler.ToQoolDefault(power_on_at_start),
                                            cBoolHandler.ToQoolDefault(dali_connected_at_start),
                                            cBoolHandler.ToQoolDefault(bps_enable_at_start),
                                            eQool.NoChange,
                                            eQool.NoChange,
                                            eQool.NoChange,
                                            eQool.NoChange,
                                            eQool.NoChange,
                                            eQool.NoChange,
                                            eQool.NoChange
                                            );
                                    // Thread for test
                                    lock (this.m_thread_lock)
                                    {
                                        // stop thread gracefully
                                        if (!this.test_state.test_aborted)
                                        {
                                            // This is the same guarded start. An abort seen under
                                            // the lock means no thread and no change to
                                            // m_all_units_tested on this path.
                                            try
                                            {
                                                // A single thread runs the test once for a device
                                                // that has no 103 units and is not multi-master.
                                                this.thread_Testsequence = new Thread(this.TestThread);
                                                this.thread_Testsequence.CurrentCulture = CultureInfo.InvariantCulture;
                                                this.thread_Testsequence.CurrentUICulture = CultureInfo.InvariantCulture;
                                                // Start is the last step under the lock, as
                                                // elsewhere, and Join follows outside it.
                                                this.thread_Testsequence.Start();
                                            }
                                            catch { }
                                        }
                                    }

                                    // Join for the fallback pass. A failure is dropped, and no
                                    // iteration count depends on it.
                                    try
                                    {
                                        this.thread_Testsequence.Join();    // wait until finished
                                    }
                                    catch { }
                                    // The field is cleared after the fallback pass, before the end
                                    // states.
                                    this.thread_Testsequence = null;
                                    // PowerOn-Input reset
                                    if (!no_hardware_test)
                                        mySequenceControl2.SetDefaultStateStop2(
                                         cBoolHandler.ToQoolNoChange(power_on_at_end),
                                            cBoolHandler.ToQoolNoChange(dali_connected_at_end),
                                            cBoolHandler.ToQoolNoChange(bps_enable_at_end),
                                            eQool.Reset,
                                            eQool.Reset,
                                            eQool.Reset,
                                            eQool.Reset,
                                            eQool.Reset,
                                            eQool.Reset,
                                            eQool.Reset
                                            );

                                    // Meldung aktivieren
                                    myMessageControl.MessageEventTestResult(this.test_state.test_passed, this.test_state.test_aborted, this.test_state.error_references, this.test_state.warning_references, this.test_state.report_references, this.m_testparameters.m_all_units_tested);

                                }
                            }
                            else
                            {
                                // The device reports multi-master ability yet no units were found,
                                // so the test is skipped instead of falling back to a plain pass.
                                this.SetSkipped(true, "no 103 logical units detected (preamble missing?)");
                                // Rest of test ist skipped
                                SkipTest();
                            }
                        }
                        else
                        {
                            // Here too skiptest being true means at least one 103 unit qualifies,
                            // or that no sub-part type restricts the units.
                            bool skiptest = false;
                            // The capability check uses m_global_103's units and IsCapable, so
                            // only this part's own unit list decides whether the test runs.
                            if (this.m_sub_part_type != null)
                            {
                                // check if any unit qualifies for testing
                                for (int logicalunit = 0; logicalunit < this.m_global_103.logicalUnit.Count; logicalunit++)
                                {
                                    // check if we need to run tesst on this unit, if sub type is null (101,102) run for all
                                    if (this.m_global_103.logicalUnit[logicalunit].runTests && this.m_global_103.logicalUnit[logicalunit].IsCapable((int)this.m_sub_part_type.Value))
                                    {
                                        // The first 103 unit with runTests and the capability is
                                        // enough. Per-unit capability is checked again in the
                                        // loop.
                                        skiptest = true;
                                        // The break ends the scan at that unit, leaving the later
                                        // units for the iterating loop.
                                        break;
                                    }

                                }
                            }
                            else
                                // subtype == null  run lt (101,102) for all
                                skiptest = true;

                            // With skiptest false, the test is skipped with the capability reason,
                            // as in part 102.
                            if (skiptest)
                            {
                                // iterate over all detected logical units
                                if (this.test_iterates_over_logical_units)
                                {
                                    // iterations counts joined units plus units skipped for lack
                                    // of capability, as in part 102.
                                    int iterations = 0;
                                    // One MessageEventTest before the loop. Each control device
                                    // unit is then announced on its own.
                                    this.myMessageControl.MessageEventTest(this.m_dll_name, this.m_dll_version, this.m_part, this.m_chapter, this.m_name, this.m_additional_info);

                                    // The index is the short address used in addresses 3, 4 and 5
                                    // and in the unit message events.
                                    for (int logicalunit = 0; logicalunit < this.m_global_103.logicalUnit.Count; logicalunit++)
                                    {
                                        // check if we need to run tesst on this unit
                                        if (this.m_global_103.logicalUnit[logicalunit].runTests)
                                        {
                                            // performtest is true for every enabled unit when no
                                            // sub-part type is set. Otherwise it is IsCapable for
                                            // that type.
                                            bool performtest = false;
                                            if (this.m_sub_part_type != null)
                                                performtest = this.m_global_103.logicalUnit[logicalunit].IsCapable((int)this.m_sub_part_type.Value);
                                            else
                                                performtest = true;

                                            // An enabled unit that is not capable is reported as
                                            // skipped and still counted, so it does not lower
                                            // m_all_units_tested.
                                            if (performtest)
                                            {
                                                // The index goes into the shared 103 state before
                                                // any address or thread setup, so TestThread
                                                // addresses this unit.
                                                this.m_global_103.currentUnderTestLogicalUnit = logicalunit;

                                                // Damit der Teil der in der MessageEvent aufgerufen wird in allen F‰llen gleich ist
                                                // 102+ 101/103 tests for device-type 3 (102+) uses type 0  
                                                mySequenceControl2.SetStandardAddress2(Constants2.eDeviceAddressType.None, null);
                                                // Address 3 carries the unit as A2_ShortAddress
                                                // while address 2 stays empty. This is the reverse
                                                // of part 102, which puts the unit into address 2.
                                                mySequenceControl2.SetStandardAddress3(Constants2.eDeviceAddressType.A2_ShortAddress, this.m_global_103.currentUnderTestLogicalUnit);
                                                // Address 4 gets the unit's short address in its
                                                // device half in both branches. The sub-part type,
                                                // when set, goes into the instance half as a byte.
                                                if (this.m_sub_part_type != null)
                                                    mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.A2_ShortAddress, this.m_global_103.currentUnderTestLogicalUnit, Constants2.eInstanceAddressType.InstanceType, (byte)this.m_sub_part_type);
                                                else
                                                    mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.A2_ShortAddress, this.m_global_103.currentUnderTestLogicalUnit, Constants2.eInstanceAddressType.None, null);

                                                // Address 5 also carries the unit's short address in
                                                // its device half, with no feature part.
                                                mySequenceControl2.SetStandardAddress5(Constants2.eDeviceAddressType.A2_ShortAddress, this.m_global_103.currentUnderTestLogicalUnit, Constants2.eFeatureAddressType.None, null);
                                                mySequenceControl2.SetStandardAddress6(Constants2.eEventAddressType.NoEventAddress, 0, 0);
                                                // After address 7 is cleared, the multi-master
                                                // transmitter is switched on, and
                                                // Receiver_Startup_Time times 1000 is passed as the
                                                // startup time, so 3 becomes 3000. In this method
                                                // only the part 105 control-gear branch sets these
                                                // two back to null.
                                                mySequenceControl2.SetStandardAddress7(Constants2.eDevice105AddressType.None, null);

                                                // always use the MM xmitter (i.e. we are acting as one and want to test the propoosed sending timings
                                                mySequenceControl2.SetMultiMasterTransmitterMode(true);
                                                // set catch window as defined by our device/Receiver_Startup_Time
                                                mySequenceControl2.SetExtendedReceiverStartupTimeAfterPowerOn(this.m_global_103.Receiver_Startup_Time * 1000);


                                                // Meldung aktivieren
                                                this.myMessageControl.MessageEventTestUnit(this.m_global_103.currentUnderTestLogicalUnit, false, "Control device unit");

                                                // PowerOn-Input setzen
                                                if (!no_hardware_test)
                                                    mySequenceControl2.SetDefaultStateStart2(
                                                        cBoolHandler.ToQoolDefault(power_on_at_start),
                                                        cBoolHandler.ToQoolDefault(dali_connected_at_start),
                                                        cBoolHandler.ToQoolDefault(bps_enable_at_start),
                                                        eQool.NoChange,
                                                        eQool.NoChange,
                                                        eQool.NoChange,
                                                        eQool.NoChange,
                                                        eQool.NoChange,
                                                        eQool.NoChange,
                                                        eQool.NoChange
                                                        );
                                                // Thread for test
                                                lock (this.m_thread_lock)
                                                {
                                                    // stop thread gracefully
                                                    if (!this.test_state.test_aborted)
                                                    {
                                                        // Inside the 103 loop a failed start clears
                                                        // m_all_units_tested, matching the 102 loop.
                                                        try
                                                        {
                                                            // Each 103 unit gets a new thread, which reads the
                                                            // current unit from m_global_103.
                                                            this.thread_Testsequence = new Thread(this.TestThread);
                                                            this.thread_Testsequence.CurrentCulture = CultureInfo.InvariantCulture;
                                                            this.thread_Testsequence.CurrentUICulture = CultureInfo.InvariantCulture;
                                                            // After Start, the lock is released and Join below
                                                            // waits for this unit before the next one is set up.
                                                            this.thread_Testsequence.Start();
                                                        }
                                                        catch { this.m_testparameters.m_all_units_tested = false; }
                                                    }
                                                    else
                                                        this.m_testparameters.m_all_units_tested = false;
                                                }

                                                // iterations rises only when Join returns. A failing
                                                // Join, such as after an abort left the field null,
                                                // clears the flag and leaves the unit uncounted.
                                                try
                                                {
                                                    this.thread_Testsequence.Join();    // wait until finished
                                                    // Counting here means the unit's run ended normally.
                                                    // Pass or fail is tracked in test_state.
                                                    iterations++;
                                                   
                                                }
                                                catch { this.m_testparameters.m_all_units_tested = false; }
                                                // The field is cleared per unit, so the next unit's
                                                // Join cannot reach this unit's finished thread.
                                                this.thread_Testsequence = null;
                                                // PowerOn-Input reset
                                                if (!no_hardware_test)
                                                    mySequenceControl2.SetDefaultStateStop2(
                                                        cBoolHandler.ToQoolNoChange(power_on_at_end),
                                                        cBoolHandler.ToQoolNoChange(dali_connected_at_end),
                                                        cBoolHandler.ToQoolNoChange(bps_enable_at_end),
                                                        eQool.Reset,
                                                        eQool.Reset,
                                                        eQool.Reset,
                                                        eQool.Reset,
                                                        eQool.Reset,
                                                        eQool.Reset,
                                                        eQool.Reset
                                                        );
                                            }
                                            else
                                            {
                                                // Meldung aktivieren
                                                this.myMessageControl.MessageEventTestUnit(logicalunit, true, "Control device unit");
                                                // we need to add the new test to iterations for summing up
                                                iterations++;
                                            }
                                        }
                                        else
                                        {
                                            // Meldung aktivieren
                                            this.myMessageControl.MessageEventTestUnit(logicalunit, true, "Control device unit");
                                            // A disabled 103 unit is reported as skipped and
                                            // clears the flag. It is also missing from iterations.
                                            this.m_testparameters.m_all_units_tested = false;
                                        }
                                    }
                                    // Example: with 2 units both joined, iterations is 2 and the
                                    // flag keeps its value. If unit 1 has runTests false,
                                    // iterations is 1 and the flag ends false.
                                    this.m_testparameters.m_all_units_tested &= iterations == this.m_global_103.logicalUnit.Count;
                                    // Meldung aktivieren
                                    myMessageControl.MessageEventTestResult(this.test_state.test_passed, this.test_state.test_aborted, this.test_state.error_references, this.test_state.warning_references, this.test_state.report_references, this.m_testparameters.m_all_units_tested, this.m_global_103.logicalUnit.Count);
                                }
                                else
                                {
                                    // The non-iterating 103 run makes one pass at unit index 0,
                                    // with the instance half of address 4 set from the sub-part
                                    // type when present.
                                    this.m_global_103.currentUnderTestLogicalUnit = 0;
                                    // Damit der Teil der in der MessageEvent aufgerufen wird in allen F‰llen gleich ist
                                    mySequenceControl2.SetStandardAddress2(Constants2.eDeviceAddressType.None, null);
                                    // Address 3 is empty here, since no single unit is addressed
                                    // in this pass.
                                    mySequenceControl2.SetStandardAddress3(Constants2.eDeviceAddressType.None, null);
                                    // The same null check guards the byte cast of the sub-part
                                    // type into the instance half.
                                    if (this.m_sub_part_type != null)
                                        mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.None, null, Constants2.eInstanceAddressType.InstanceType, (byte)this.m_sub_part_type);
                                    else
                                        mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.None, null, Constants2.eInstanceAddressType.None, null);

                                    // Address 5 stays empty in the non-iterating pass.
                                    mySequenceControl2.SetStandardAddress5(Constants2.eDeviceAddressType.None, null, Constants2.eFeatureAddressType.None, null);
                                    mySequenceControl2.SetStandardAddress6(Constants2.eEventAddressType.NoEventAddress, 0, 0);
                                    // After address 7, this pass also switches on the multi-master
                                    // transmitter and sets the startup time from
                                    // Receiver_Startup_Time times 1000, as the per-unit loop does.
                                    mySequenceControl2.SetStandardAddress7(Constants2.eDevice105AddressType.None, null);
                                   

                                    // always use the MM xmitter (i.e. we are acting as one and want to test the proposed sending timings
                                    mySequenceControl2.SetMultiMasterTransmitterMode(true);
                                    // set catch window as defined by our device/Receiver_Startup_Time
                                    mySequenceControl2.SetExtendedReceiverStartupTimeAfterPowerOn(this.m_global_103.Receiver_Startup_Time * 1000);

                                    // Meldung aktivieren
                                    myMessageControl.MessageEventTest(this.m_dll_name, this.m_dll_version, this.m_part, this.m_chapter, this.m_name, this.m_additional_info);

                                    // PowerOn-Input setzen
                                    if (!no_hardware_test)
                                        mySequenceControl2.SetDefaultStateStart2(
                                            cBoolHandler.ToQoolDefault(power_on_at_start),
                                            cBoolHandler.ToQoolDefault(dali_connected_at_start),
                                            cBoolHandler.ToQoolDefault(bps_enable_at_start),
                                            eQool.NoChange,
                                            eQool.NoChange,
                                            eQool.NoChange,
                                            eQool.NoChange,
                                            eQool.NoChange,
                                            eQool.NoChange,
                                            eQool.NoChange
                                            );
                                    // Thread for test
                                    lock (this.m_thread_lock)
                                    {
                                        // stop thread gracefully
                                        if (!this.test_state.test_aborted)
                                        {
                                            // This is the guarded start for the non-iterating 103
                                            // run. Its empty catch leaves m_all_units_tested
                                            // unchanged.
                                            try
                                            {
                                                // One thread runs the whole non-iterating 103 test
                                                // with the multi-master settings made above.
                                                this.thread_Testsequence = new Thread(this.TestThread);
                                                this.thread_Testsequence.CurrentCulture = CultureInfo.InvariantCulture;
                                                this.thread_Testsequence.CurrentUICulture = CultureInfo.InvariantCulture;
                                                // Start ends the locked section, and Join follows
                                                // outside the lock.
                                                this.thread_Testsequence.Start();
                                            }
                                            catch { }
                                        }
                                    }

                                    // A failing Join is dropped in this single pass, since no
                                    // count depends on it.
                                    try
                                    {
                                        this.thread_Testsequence.Join();    // wait until finished
                                    }
                                    catch { }
                                    // The field is cleared before the end states are applied.
                                    this.thread_Testsequence = null;
                                    // PowerOn-Input reset
                                    if (!no_hardware_test)
                                        mySequenceControl2.SetDefaultStateStop2(
                                     cBoolHandler.ToQoolNoChange(power_on_at_end),
                                            cBoolHandler.ToQoolNoChange(dali_connected_at_end),
                                            cBoolHandler.ToQoolNoChange(bps_enable_at_end),
                                            eQool.Reset,
                                            eQool.Reset,
                                            eQool.Reset,
                                            eQool.Reset,
                                            eQool.Reset,
                                            eQool.Reset,
                                            eQool.Reset
                                            );
                                    // Meldung aktivieren
                                    myMessageControl.MessageEventTestResult(this.test_state.test_passed, this.test_state.test_aborted, this.test_state.error_references, this.test_state.warning_references, this.test_state.report_references, this.m_testparameters.m_all_units_tested);

                                }
                            }
                            else
                            {
                                // No 103 unit has both runTests and the capability for the given
                                // sub-part type, so the test is skipped.
                                this.SetSkipped(true, "no capable logical units found");
                                // Rest of test ist skipped
                                SkipTest();
                            }
                        }
                    }
                    else
                    {
                        // The 103 preamble flag is false, so the test is skipped before the unit
                        // list or the multi-master state is looked at.
                        this.SetSkipped(true, "103 preamble is missing or not run properly");
                        // Rest of test ist skipped
                        SkipTest();
                    }
                }
            }
            else if (this.m_part_type == ePartType._104)
            {
                // Part 104 uses the same single-pass layout as part 101, with every address empty,
                // for the preamble and for the later tests.
                if (this.test_is_preamble)
                {
                    // Damit der Teil der in der MessageEvent aufgerufen wird in allen F‰llen gleich ist
                    mySequenceControl2.SetStandardAddress2(Constants2.eDeviceAddressType.None, null);
                    // Address 3 is cleared as part of the full reset that gives the part 104
                    // message event the same empty address state on both paths.
                    mySequenceControl2.SetStandardAddress3(Constants2.eDeviceAddressType.None, null);
                    mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.None, null, Constants2.eInstanceAddressType.None, null);
                    mySequenceControl2.SetStandardAddress5(Constants2.eDeviceAddressType.None, null, Constants2.eFeatureAddressType.None, null);
                    mySequenceControl2.SetStandardAddress6(Constants2.eEventAddressType.NoEventAddress, 0, 0);
                    // All six addresses are empty, so part 104 does not address any unit,
                    // instance, feature or event.
                    mySequenceControl2.SetStandardAddress7(Constants2.eDevice105AddressType.None, null);                    

                    // Meldung aktivieren
                    myMessageControl.MessageEventTest(this.m_dll_name, this.m_dll_version, this.m_part, this.m_chapter, this.m_name, this.m_additional_info);

                    // PowerOn-Input setzen
                    if (!no_hardware_test)
                        mySequenceControl2.SetDefaultStateStart2(
                            cBoolHandler.ToQoolDefault(power_on_at_start),
                            cBoolHandler.ToQoolDefault(dali_connected_at_start),
                            cBoolHandler.ToQoolDefault(bps_enable_at_start),
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange
                            );
                    // Thread for test
                    lock (this.m_thread_lock)
                    {
                        // stop thread gracefully
                        if (!this.test_state.test_aborted)
                        {
                            // A test that is already aborted gets no 104 preamble thread, but the
                            // end states and the result report still run.
                            try
                            {
                                // TestThread runs the 104 preamble on this thread.
                                this.thread_Testsequence = new Thread(this.TestThread);
                                this.thread_Testsequence.CurrentCulture = CultureInfo.InvariantCulture;
                                this.thread_Testsequence.CurrentUICulture = CultureInfo.InvariantCulture;
                                // Start is the last step under the lock.
                                this.thread_Testsequence.Start();
                            }
                            catch { }
                        }
                    }

                    // The 104 preamble blocks here until TestThread ends.
                    try
                    {
                        this.thread_Testsequence.Join();    // wait until finished
                    }
                    catch { }
                    // The field is cleared before the end states.
                    this.thread_Testsequence = null;
                    // PowerOn-Input reset
                    if (!no_hardware_test)
                        mySequenceControl2.SetDefaultStateStop2(
                             cBoolHandler.ToQoolNoChange(power_on_at_end),
                            cBoolHandler.ToQoolNoChange(dali_connected_at_end),
                            cBoolHandler.ToQoolNoChange(bps_enable_at_end),
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset
                            );

                    // Meldung aktivieren
                    myMessageControl.MessageEventTestResult(this.test_state.test_passed, this.test_state.test_aborted, this.test_state.error_references, this.test_state.warning_references, this.test_state.report_references, this.m_testparameters.m_all_units_tested);
                }
                else
                {
                    // Non-preamble 104 tests need m_preamble_has_run_once_104 and are otherwise
                    // skipped. No unit list is consulted for this part.
                    if (this.m_testparameters.m_preamble_has_run_once_104)
                    {
                        // Damit der Teil der in der MessageEvent aufgerufen wird in allen F‰llen gleich ist
                        mySequenceControl2.SetStandardAddress2(Constants2.eDeviceAddressType.None, null);
                        // This is the same empty-address reset as in the 104 preamble, so both
                        // announce the test the same way.
                        mySequenceControl2.SetStandardAddress3(Constants2.eDeviceAddressType.None, null);
                        mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.None, null, Constants2.eInstanceAddressType.None, null);
                        mySequenceControl2.SetStandardAddress5(Constants2.eDeviceAddressType.None, null, Constants2.eFeatureAddressType.None, null);
                        mySequenceControl2.SetStandardAddress6(Constants2.eEventAddressType.NoEventAddress, 0, 0);
                        // Address 7 is cleared for 104, completing the reset before the message
                        // event.
                        mySequenceControl2.SetStandardAddress7(Constants2.eDevice105AddressType.None, null);                  

                        // Meldung aktivieren
                        myMessageControl.MessageEventTest(this.m_dll_name, this.m_dll_version, this.m_part, this.m_chapter, this.m_name, this.m_additional_info);

                        // PowerOn-Input setzen
                        if (!no_hardware_test)
                            mySequenceControl2.SetDefaultStateStart2(
                                cBoolHandler.ToQoolDefault(power_on_at_start),
                                cBoolHandler.ToQoolDefault(dali_connected_at_start),
                                cBoolHandler.ToQoolDefault(bps_enable_at_start),
                                eQool.NoChange,
                                eQool.NoChange,
                                eQool.NoChange,
                                eQool.NoChange,
                                eQool.NoChange,
                                eQool.NoChange,
                                eQool.NoChange
                                );
                        // Thread for test
                        lock (this.m_thread_lock)
                        {
                            // stop thread gracefully
                            if (!this.test_state.test_aborted)
                            {
                                // If the test is already aborted, no thread is created for the 104
                                // test, but the end states and the report still run.
                                try
                                {
                                    // One thread per non-preamble 104 test.
                                    this.thread_Testsequence = new Thread(this.TestThread);
                                    this.thread_Testsequence.CurrentCulture = CultureInfo.InvariantCulture;
                                    this.thread_Testsequence.CurrentUICulture = CultureInfo.InvariantCulture;
                                    // Start is made under the lock.
                                    this.thread_Testsequence.Start();
                                }
                                catch { }
                            }
                        }

                        // Join for the 104 test. Exceptions are ignored here.
                        try
                        {
                            this.thread_Testsequence.Join();    // wait until finished
                        }
                        catch { }
                        // The field is cleared after the 104 run.
                        this.thread_Testsequence = null;
                        // PowerOn-Input reset
                        if (!no_hardware_test)
                            mySequenceControl2.SetDefaultStateStop2(
                            cBoolHandler.ToQoolNoChange(power_on_at_end),
                            cBoolHandler.ToQoolNoChange(dali_connected_at_end),
                            cBoolHandler.ToQoolNoChange(bps_enable_at_end),
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset
                            );

                        // Meldung aktivieren
                        myMessageControl.MessageEventTestResult(this.test_state.test_passed, this.test_state.test_aborted, this.test_state.error_references, this.test_state.warning_references, this.test_state.report_references, this.m_testparameters.m_all_units_tested);
                    }
                    else
                    {
                        // The missing 104 preamble leads to a skip with its own reason, and
                        // nothing is sent to the hardware.
                        this.SetSkipped(true, "104 preamble is missing or not run properly");
                        // Rest of test ist skipped
                        SkipTest();
                    }
                }
            }
            else if (this.m_part_type == ePartType._105)
            {
                // The part 105 preamble runs as a plain single pass, like parts 101 and 104.
                if (this.test_is_preamble)
                {
                    // The 105 unit index is reset to 0 before the preamble.
                    this.m_global_105.currentUnderTestLogicalUnit = 0;
                    // Damit der Teil der in der MessageEvent aufgerufen wird in allen F‰llen gleich ist
                    mySequenceControl2.SetStandardAddress2(Constants2.eDeviceAddressType.None, null);
                    // Address 3 is cleared as part of the full reset for the 105 preamble.
                    mySequenceControl2.SetStandardAddress3(Constants2.eDeviceAddressType.None, null);
                    mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.None, null, Constants2.eInstanceAddressType.None, null);
                    mySequenceControl2.SetStandardAddress5(Constants2.eDeviceAddressType.None, null, Constants2.eFeatureAddressType.None, null);
                    mySequenceControl2.SetStandardAddress6(Constants2.eEventAddressType.NoEventAddress, 0, 0);
                    // Address 7 is empty in the preamble. Only the per-unit 105 loop fills it.
                    mySequenceControl2.SetStandardAddress7(Constants2.eDevice105AddressType.None, null);                    

                    // Meldung aktivieren
                    myMessageControl.MessageEventTest(this.m_dll_name, this.m_dll_version, this.m_part, this.m_chapter, this.m_name, this.m_additional_info);

                    // PowerOn-Input setzen
                    if (!no_hardware_test)
                        mySequenceControl2.SetDefaultStateStart2(
                            cBoolHandler.ToQoolDefault(power_on_at_start),
                            cBoolHandler.ToQoolDefault(dali_connected_at_start),
                            cBoolHandler.ToQoolDefault(bps_enable_at_start),
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange
                            );
                    // Thread for test
                    lock (this.m_thread_lock)
                    {
                        // stop thread gracefully
                        if (!this.test_state.test_aborted)
                        {
                            // This is the guarded start for the 105 preamble.
                            try
                            {
                                // TestThread runs the 105 preamble. The units it records in
                                // m_global_105 drive the loop below.
                                this.thread_Testsequence = new Thread(this.TestThread);
                                this.thread_Testsequence.CurrentCulture = CultureInfo.InvariantCulture;
                                this.thread_Testsequence.CurrentUICulture = CultureInfo.InvariantCulture;
                                // Start is made under the lock.
                                this.thread_Testsequence.Start();
                            }
                            catch { }
                        }
                    }

                    // This method waits here for the 105 preamble.
                    try
                    {
                        this.thread_Testsequence.Join();    // wait until finished
                    }
                    catch { }
                    // The field is cleared after the preamble run.
                    this.thread_Testsequence = null;
                    // PowerOn-Input reset
                    if (!no_hardware_test)
                        mySequenceControl2.SetDefaultStateStop2(
                             cBoolHandler.ToQoolNoChange(power_on_at_end),
                            cBoolHandler.ToQoolNoChange(dali_connected_at_end),
                            cBoolHandler.ToQoolNoChange(bps_enable_at_end),
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset
                            );

                    // Meldung aktivieren
                    myMessageControl.MessageEventTestResult(this.test_state.test_passed, this.test_state.test_aborted, this.test_state.error_references, this.test_state.warning_references, this.test_state.report_references, this.m_testparameters.m_all_units_tested);
                }
                else
                {
                    // Non-preamble 105 tests need m_preamble_has_run_once_105, then a non-empty
                    // m_global_105 unit list.
                    if (this.m_testparameters.m_preamble_has_run_once_105)
                    {
                        // No 105 units means nothing to address, so the test is skipped.
                        if (this.m_global_105.logicalUnit.Count == 0)
                        {
                            // The reason names both 102 and 103 units, because the 105 unit list
                            // holds control gear units and control device units alike.
                            this.SetSkipped(true, "no 102/103 logical units detected (preamble missing?)");
                            // Rest of test ist skipped
                            SkipTest();
                        }
                        else
                        {
                            // In part 105, skiptest ends true in both branches, so the test always
                            // runs once the unit list is non-empty, and no capability scan takes
                            // place.
                            bool skiptest = false;
                            if (this.m_sub_part_type != null)
                            {
                                // With a sub-part type set, skiptest is still true without any
                                // IsCapable check, unlike parts 102 and 103.
                                skiptest = true;
                            }
                            else
                                // subtype == null  run lt (101,102) for all
                                skiptest = true;

                            // Because skiptest is always true here, the capability skip below is
                            // not reached on the shown paths.
                            if (skiptest)
                            {
                                // iterate over all detected logical units
                                if (this.test_iterates_over_logical_units)
                                {
                                    // iterations counts units whose thread was joined normally.
                                    // Every enabled unit is run, since performtest is always true.
                                    int iterations = 0;
                                    // One MessageEventTest for the whole 105 test before the units
                                    // are announced one by one.
                                    this.myMessageControl.MessageEventTest(this.m_dll_name, this.m_dll_version, this.m_part, this.m_chapter, this.m_name, this.m_additional_info);

                                    // check for control device or control gear and set all other addresses accordingly
                                    for (int logicalunit = 0; logicalunit < this.m_global_105.logicalUnit.Count; logicalunit++)
                                    {
                                        // The unit's short address comes from refIdx, not from the
                                        // loop index as in parts 102 and 103. For example, unit 0
                                        // with refIdx 5 is announced and addressed as 5.
                                        int expectedshortaddress = this.m_global_105.logicalUnit[logicalunit].refIdx;
                                        // The label defaults to control gear and switches to
                                        // control device when IsControlDevice is true for this
                                        // index. It is used in every unit message event of this
                                        // iteration.
                                        string devicetype = "Control gear unit";
                                        // IsControlDevice takes the list index, not refIdx.
                                        if (this.m_global_105.IsControlDevice(logicalunit))
                                            devicetype = "Control device unit";

                                        // check if we need to run tesst on this unit
                                        if (this.m_global_105.logicalUnit[logicalunit].runTests)
                                        {
                                            // performtest is true in both branches, so for part
                                            // 105 only runTests decides whether a unit runs.
                                            bool performtest = false;
                                            if (this.m_sub_part_type != null)
                                                performtest = true;
                                            else
                                                performtest = true;

                                            // The else branch below, for an enabled unit with no
                                            // capability, is not reached while performtest is
                                            // always true.
                                            if (performtest)
                                            {
                                                // The list index goes into
                                                // currentUnderTestLogicalUnit for TestThread to
                                                // read.
                                                this.m_global_105.currentUnderTestLogicalUnit = logicalunit;
                                                // The refIdx short address is stored next to the
                                                // index, so TestThread can tell the unit's position
                                                // from its address.
                                                this.m_global_105.currentUnderTestLogicalUnitShortAddress = expectedshortaddress;

                                                // Damit der Teil der in der MessageEvent aufgerufen wird in allen F‰llen gleich ist
                                                mySequenceControl2.SetStandardAddress2(Constants2.eDeviceAddressType.None, null);
                                                // Address 3 is cleared. A 105 unit is addressed
                                                // through address 7 only.
                                                mySequenceControl2.SetStandardAddress3(Constants2.eDeviceAddressType.None, null);
                                                mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.None, null, Constants2.eInstanceAddressType.None, null);
                                                mySequenceControl2.SetStandardAddress5(Constants2.eDeviceAddressType.None, null, Constants2.eFeatureAddressType.None, null);
                                                // Addresses 2 to 6 are cleared. Next, address 7 is
                                                // set by IsControlDevice:
                                                // InputDeviceWithShortAddressAll for control devices
                                                // and InputDevice_Control_Gear otherwise, each with
                                                // refIdx.
                                                mySequenceControl2.SetStandardAddress6(Constants2.eEventAddressType.NoEventAddress, 0, 0);

                                                // Set device (has no short address yet)
                                                if (this.m_global_105.IsControlDevice(logicalunit))
                                                    mySequenceControl2.SetStandardAddress7(Constants2.eDevice105AddressType.InputDeviceWithShortAddressAll, expectedshortaddress);
                                                else
                                                    mySequenceControl2.SetStandardAddress7(Constants2.eDevice105AddressType.InputDevice_Control_Gear, expectedshortaddress);


                                                // Control device units get the multi-master
                                                // transmitter and the startup time. That time is
                                                // read from m_global_103.Receiver_Startup_Time times
                                                // 1000, for example 2 becomes 2000.
                                                if (this.m_global_105.IsControlDevice(logicalunit))
                                                {
                                                    // always use the MM xmitter (i.e. we are acting as one and want to test the propoosed sending timings
                                                    mySequenceControl2.SetMultiMasterTransmitterMode(true);
                                                    // set catch window as defined by our device/Receiver_Startup_Time
                                                    mySequenceControl2.SetExtendedReceiverStartupTimeAfterPowerOn(this.m_global_103.Receiver_Startup_Time * 1000);
                                                }
                                                else
                                                {
                                                    // Control gear units pass null for the transmitter
                                                    // mode. This branch is where this method clears
                                                    // multi-master settings left by an earlier 103 or
                                                    // 105 control device run.
                                                    mySequenceControl2.SetMultiMasterTransmitterMode(null);
                                                    // The startup time is cleared with null for control
                                                    // gear units as well.
                                                    mySequenceControl2.SetExtendedReceiverStartupTimeAfterPowerOn(null);
                                                }


                                                // Meldung aktivieren
                                                this.myMessageControl.MessageEventTestUnit(expectedshortaddress, false, devicetype);

                                                // PowerOn-Input setzen
                                                if (!no_hardware_test)
                                                    mySequenceControl2.SetDefaultStateStart2(
                                                        cBoolHandler.ToQoolDefault(power_on_at_start),
                                                        cBoolHandler.ToQoolDefault(dali_connected_at_start),
                                                        cBoolHandler.ToQoolDefault(bps_enable_at_start),
                                                        eQool.NoChange,
                                                        eQool.NoChange,
                                                        eQool.NoChange,
                                                        eQool.NoChange,
                                                        eQool.NoChange,
                                                        eQool.NoChange,
                                                        eQool.NoChange
                                                        );
                                                // Thread for test
                                                lock (this.m_thread_lock)
                                                {
                                                    // stop thread gracefully
                                                    if (!this.test_state.test_aborted)
                                                    {
                                                        // Inside the 105 loop a failed start clears
                                                        // m_all_units_tested, as in the other unit loops.
                                                        try
                                                        {
                                                            // Each 105 unit gets its own thread, which reads the
                                                            // index and the short address set above.
                                                            this.thread_Testsequence = new Thread(this.TestThread);
                                                            this.thread_Testsequence.CurrentCulture = CultureInfo.InvariantCulture;
                                                            this.thread_Testsequence.CurrentUICulture = CultureInfo.InvariantCulture;
                                                            // Start is the last step under the lock, and Join
                                                            // follows for this unit.
                                                            this.thread_Testsequence.Start();
                                                        }
                                                        catch { this.m_testparameters.m_all_units_tested = false; }
                                                    }
                                                    else
                                                        this.m_testparameters.m_all_units_tested = false;
                                                }

                                                // iterations rises only when Join returns. A failure
                                                // clears the flag, and the unit stays uncounted.
                                                try
                                                {
                                                    // This method blocks until the thread of the current
                                                    // unit ends, before the next unit's addresses are
                                                    // set.
                                                    this.thread_Testsequence.Join();    // wait until finished
                                                    // The count rises after a normal Join, whether or
                                                    // not the test passed on this unit.
                                                    iterations++;
                                                   
                                                }
                                                catch { this.m_testparameters.m_all_units_tested = false; }
                                                // The field is cleared per unit, so an aborted later
                                                // unit meets null at Join.
                                                this.thread_Testsequence = null;
                                                // PowerOn-Input reset
                                                if (!no_hardware_test)
                                                    mySequenceControl2.SetDefaultStateStop2(
                                                        cBoolHandler.ToQoolNoChange(power_on_at_end),
                                                        cBoolHandler.ToQoolNoChange(dali_connected_at_end),
                                                        cBoolHandler.ToQoolNoChange(bps_enable_at_end),
                                                        eQool.Reset,
                                                        eQool.Reset,
                                                        eQool.Reset,
                                                        eQool.Reset,
                                                        eQool.Reset,
                                                        eQool.Reset,
                                                        eQool.Reset
                                                        );
                                            }
                                            else
                                            {
                                                // Meldung aktivieren
                                                this.myMessageControl.MessageEventTestUnit(expectedshortaddress, true, devicetype);
                                                // we need to add the new test to iterations for summing up
                                                iterations++;
                                            }
                                        }
                                        else
                                        {
                                            // Meldung aktivieren
                                            this.myMessageControl.MessageEventTestUnit(expectedshortaddress, true, devicetype);
                                            // A disabled 105 unit is reported by its refIdx with
                                            // the skipped flag and clears m_all_units_tested.
                                            this.m_testparameters.m_all_units_tested = false;
                                        }
                                    }
                                    // Example: with 4 units, one with runTests false and three
                                    // joined, iterations is 3, so the flag is false. With all 4
                                    // joined, the flag keeps its earlier value.
                                    this.m_testparameters.m_all_units_tested &= (iterations == this.m_global_105.logicalUnit.Count);
                                    // Meldung aktivieren
                                    myMessageControl.MessageEventTestResult(this.test_state.test_passed, this.test_state.test_aborted, this.test_state.error_references, this.test_state.warning_references, this.test_state.report_references, this.m_testparameters.m_all_units_tested, this.m_global_105.logicalUnit.Count);
                                }
                                else
                                {
                                    // The non-iterating 105 pass uses unit index 0 and empty
                                    // addresses, and sets no multi-master state, so settings from
                                    // earlier runs stay in place.
                                    this.m_global_105.currentUnderTestLogicalUnit = 0;
                                    // Damit der Teil der in der MessageEvent aufgerufen wird in allen F‰llen gleich ist
                                    // 101/102/103
                                    mySequenceControl2.SetStandardAddress2(Constants2.eDeviceAddressType.None, null);
                                    // Address 3 is empty for the single 105 pass.
                                    mySequenceControl2.SetStandardAddress3(Constants2.eDeviceAddressType.None, null);
                                    mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.None, null, Constants2.eInstanceAddressType.None, null);
                                    mySequenceControl2.SetStandardAddress5(Constants2.eDeviceAddressType.None, null, Constants2.eFeatureAddressType.None, null);
                                    mySequenceControl2.SetStandardAddress6(Constants2.eEventAddressType.NoEventAddress, 0, 0);
                                    // Address 7 is empty here, so no 105 device is addressed in
                                    // the non-iterating run.
                                    mySequenceControl2.SetStandardAddress7(Constants2.eDevice105AddressType.None, null);
                                   

                                    // Meldung aktivieren
                                    myMessageControl.MessageEventTest(this.m_dll_name, this.m_dll_version, this.m_part, this.m_chapter, this.m_name, this.m_additional_info);

                                    // PowerOn-Input setzen
                                    if (!no_hardware_test)
                                        mySequenceControl2.SetDefaultStateStart2(
                                            cBoolHandler.ToQoolDefault(power_on_at_start),
                                            cBoolHandler.ToQoolDefault(dali_connected_at_start),
                                            cBoolHandler.ToQoolDefault(bps_enable_at_start),
                                            eQool.NoChange,
                                            eQool.NoChange,
                                            eQool.NoChange,
                                            eQool.NoChange,
                                            eQool.NoChange,
                                            eQool.NoChange,
                                            eQool.NoChange
                                            );
                                    // Thread for test
                                    lock (this.m_thread_lock)
                                    {
                                        // stop thread gracefully
                                        if (!this.test_state.test_aborted)
                                        {
                                            // This is the guarded start for the non-iterating 105
                                            // run, with an empty catch.
                                            try
                                            {
                                                // One thread runs the whole non-iterating 105 test.
                                                this.thread_Testsequence = new Thread(this.TestThread);
                                                this.thread_Testsequence.CurrentCulture = CultureInfo.InvariantCulture;
                                                this.thread_Testsequence.CurrentUICulture = CultureInfo.InvariantCulture;
                                                // Start is made under the lock.
                                                this.thread_Testsequence.Start();
                                            }
                                            catch { }
                                        }
                                    }

                                    try
                                    {
                                        // Join waits for the single 105 run. Exceptions are
                                        // ignored.
                                        this.thread_Testsequence.Join();    // wait until finished
                                    }
                                    catch { }
                                    // The field is cleared before the end states.
                                    this.thread_Testsequence = null;
                                    // PowerOn-Input reset
                                    if (!no_hardware_test)
                                        mySequenceControl2.SetDefaultStateStop2(
                                     cBoolHandler.ToQoolNoChange(power_on_at_end),
                                            cBoolHandler.ToQoolNoChange(dali_connected_at_end),
                                            cBoolHandler.ToQoolNoChange(bps_enable_at_end),
                                            eQool.Reset,
                                            eQool.Reset,
                                            eQool.Reset,
                                            eQool.Reset,
                                            eQool.Reset,
                                            eQool.Reset,
                                            eQool.Reset
                                            );
                                    // Meldung aktivieren
                                    myMessageControl.MessageEventTestResult(this.test_state.test_passed, this.test_state.test_aborted, this.test_state.error_references, this.test_state.warning_references, this.test_state.report_references, this.m_testparameters.m_all_units_tested);

                                }
                            }
                            else
                            {
                                // This capability skip follows the same pattern as parts 102 and
                                // 103.
                                this.SetSkipped(true, "no capable logical units found");
                                // Rest of test ist skipped
                                SkipTest();
                            }
                        }
                    }
                    else
                    {
                        // A missing 105 preamble skips the test before the unit list is read.
                        this.SetSkipped(true, "105 preamble is missing or not run properly");
                        // Rest of test ist skipped
                        SkipTest();
                    }
                }
            }
            else if (this.m_part_type == ePartType._153)
            {
                // Part 153 uses the plain single-pass layout for the preamble and the later tests.
                if (this.test_is_preamble)
                {
                    // Damit der Teil der in der MessageEvent aufgerufen wird in allen F‰llen gleich ist
                    mySequenceControl2.SetStandardAddress2(Constants2.eDeviceAddressType.None, null);
                    // Address 3 is cleared as part of the full reset for part 153.
                    mySequenceControl2.SetStandardAddress3(Constants2.eDeviceAddressType.None, null);
                    mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.None, null, Constants2.eInstanceAddressType.None, null);
                    mySequenceControl2.SetStandardAddress5(Constants2.eDeviceAddressType.None, null, Constants2.eFeatureAddressType.None, null);
                    mySequenceControl2.SetStandardAddress6(Constants2.eEventAddressType.NoEventAddress, 0, 0);
                    // All addresses are empty for the 153 preamble.
                    mySequenceControl2.SetStandardAddress7(Constants2.eDevice105AddressType.None, null);                    

                    // Meldung aktivieren
                    myMessageControl.MessageEventTest(this.m_dll_name, this.m_dll_version, this.m_part, this.m_chapter, this.m_name, this.m_additional_info);

                    // PowerOn-Input setzen
                    if (!no_hardware_test)
                        mySequenceControl2.SetDefaultStateStart2(
                            cBoolHandler.ToQoolDefault(power_on_at_start),
                            cBoolHandler.ToQoolDefault(dali_connected_at_start),
                            cBoolHandler.ToQoolDefault(bps_enable_at_start),
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange
                            );
                    // Thread for test
                    lock (this.m_thread_lock)
                    {
                        // stop thread gracefully
                        if (!this.test_state.test_aborted)
                        {
                            // The 153 preamble thread is created only if no abort is recorded.
                            try
                            {
                                // TestThread runs the 153 preamble on this thread.
                                this.thread_Testsequence = new Thread(this.TestThread);
                                this.thread_Testsequence.CurrentCulture = CultureInfo.InvariantCulture;
                                this.thread_Testsequence.CurrentUICulture = CultureInfo.InvariantCulture;
                                // Start is made under the lock.
                                this.thread_Testsequence.Start();
                            }
                            catch { }
                        }
                    }

                    // This method waits here for the 153 preamble.
                    try
                    {
                        this.thread_Testsequence.Join();    // wait until finished
                    }
                    catch { }
                    // The field is cleared after the run.
                    this.thread_Testsequence = null;
                    // PowerOn-Input reset
                    if (!no_hardware_test)
                        mySequenceControl2.SetDefaultStateStop2(
                            cBoolHandler.ToQoolNoChange(power_on_at_end),
                            cBoolHandler.ToQoolNoChange(dali_connected_at_end),
                            cBoolHandler.ToQoolNoChange(bps_enable_at_end),
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset
                            );

                    // Meldung aktivieren
                    myMessageControl.MessageEventTestResult(this.test_state.test_passed, this.test_state.test_aborted, this.test_state.error_references, this.test_state.warning_references, this.test_state.report_references, this.m_testparameters.m_all_units_tested);
                }
                else
                {
                    // Non-preamble 153 tests need m_preamble_has_run_once_153. No unit handling
                    // follows.
                    if (this.m_testparameters.m_preamble_has_run_once_153)
                    {
                        // Damit der Teil der in der MessageEvent aufgerufen wird in allen F‰llen gleich ist
                        mySequenceControl2.SetStandardAddress2(Constants2.eDeviceAddressType.None, null);
                        // Address 3 is cleared as in the 153 preamble.
                        mySequenceControl2.SetStandardAddress3(Constants2.eDeviceAddressType.None, null);
                        mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.None, null, Constants2.eInstanceAddressType.None, null);
                        mySequenceControl2.SetStandardAddress5(Constants2.eDeviceAddressType.None, null, Constants2.eFeatureAddressType.None, null);
                        mySequenceControl2.SetStandardAddress6(Constants2.eEventAddressType.NoEventAddress, 0, 0);
                        // All addresses are empty before the 153 message event.
                        mySequenceControl2.SetStandardAddress7(Constants2.eDevice105AddressType.None, null);                        

                        // Meldung aktivieren
                        myMessageControl.MessageEventTest(this.m_dll_name, this.m_dll_version, this.m_part, this.m_chapter, this.m_name, this.m_additional_info);

                        // PowerOn-Input setzen
                        if (!no_hardware_test)
                            mySequenceControl2.SetDefaultStateStart2(
                                cBoolHandler.ToQoolDefault(power_on_at_start),
                                cBoolHandler.ToQoolDefault(dali_connected_at_start),
                                cBoolHandler.ToQoolDefault(bps_enable_at_start),
                                eQool.NoChange,
                                eQool.NoChange,
                                eQool.NoChange,
                                eQool.NoChange,
                                eQool.NoChange,
                                eQool.NoChange,
                                eQool.NoChange
                                );
                        // Thread for test
                        lock (this.m_thread_lock)
                        {
                            // stop thread gracefully
                            if (!this.test_state.test_aborted)
                            {
                                // This is the guarded start for the 153 test.
                                try
                                {
                                    // One thread runs the 153 test.
                                    this.thread_Testsequence = new Thread(this.TestThread);
                                    this.thread_Testsequence.CurrentCulture = CultureInfo.InvariantCulture;
                                    this.thread_Testsequence.CurrentUICulture = CultureInfo.InvariantCulture;
                                    // Start is made under the lock.
                                    this.thread_Testsequence.Start();
                                }
                                catch { }
                            }
                        }

                        // Join for the 153 test. Exceptions are ignored.
                        try
                        {
                            this.thread_Testsequence.Join();    // wait until finished
                        }
                        catch { }
                        // The field is cleared before the end states.
                        this.thread_Testsequence = null;
                        // PowerOn-Input reset
                        if (!no_hardware_test)
                            mySequenceControl2.SetDefaultStateStop2(
                            cBoolHandler.ToQoolNoChange(power_on_at_end),
                            cBoolHandler.ToQoolNoChange(dali_connected_at_end),
                            cBoolHandler.ToQoolNoChange(bps_enable_at_end),
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset
                            );

                        // Meldung aktivieren
                        myMessageControl.MessageEventTestResult(this.test_state.test_passed, this.test_state.test_aborted, this.test_state.error_references, this.test_state.warning_references, this.test_state.report_references, this.m_testparameters.m_all_units_tested);
                    }
                    else
                    {
                        // The missing 153 preamble leads to a skip with its own reason.
                        this.SetSkipped(true, "153 preamble is missing or not run properly");
                        // Rest of test ist skipped
                        SkipTest();
                    }
                }
            }
            else if (this.m_part_type == ePartType._34x)
            {
                // Part 34x uses the plain single-pass layout for the preamble and the later tests.
                if (this.test_is_preamble)
                {
                    // Damit der Teil der in der MessageEvent aufgerufen wird in allen F‰llen gleich ist
                    mySequenceControl2.SetStandardAddress2(Constants2.eDeviceAddressType.None, null);
                    // Address 3 is cleared as part of the full reset for 34x.
                    mySequenceControl2.SetStandardAddress3(Constants2.eDeviceAddressType.None, null);
                    mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.None, null, Constants2.eInstanceAddressType.None, null);
                    mySequenceControl2.SetStandardAddress5(Constants2.eDeviceAddressType.None, null, Constants2.eFeatureAddressType.None, null);
                    mySequenceControl2.SetStandardAddress6(Constants2.eEventAddressType.NoEventAddress, 0, 0);
                    // All addresses are empty for the 34x preamble.
                    mySequenceControl2.SetStandardAddress7(Constants2.eDevice105AddressType.None, null);                    

                    // Meldung aktivieren
                    myMessageControl.MessageEventTest(this.m_dll_name, this.m_dll_version, this.m_part, this.m_chapter, this.m_name, this.m_additional_info);

                    // PowerOn-Input setzen
                    if (!no_hardware_test)
                        mySequenceControl2.SetDefaultStateStart2(
                            cBoolHandler.ToQoolDefault(power_on_at_start),
                            cBoolHandler.ToQoolDefault(dali_connected_at_start),
                            cBoolHandler.ToQoolDefault(bps_enable_at_start),
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange,
                            eQool.NoChange
                            );
                    // Thread for test
                    lock (this.m_thread_lock)
                    {
                        // stop thread gracefully
                        if (!this.test_state.test_aborted)
                        {
                            // The 34x preamble thread is created only if no abort is recorded.
                            try
                            {
                                // TestThread runs the 34x preamble.
                                this.thread_Testsequence = new Thread(this.TestThread);
                                this.thread_Testsequence.CurrentCulture = CultureInfo.InvariantCulture;
                                this.thread_Testsequence.CurrentUICulture = CultureInfo.InvariantCulture;
                                // Start is made under the lock.
                                this.thread_Testsequence.Start();
                            }
                            catch { }
                        }
                    }

                    // This method waits here for the 34x preamble.
                    try
                    {
                        this.thread_Testsequence.Join();    // wait until finished
                    }
                    catch { }
                    // The field is cleared after the run.
                    this.thread_Testsequence = null;
                    // PowerOn-Input reset
                    if (!no_hardware_test)
                        mySequenceControl2.SetDefaultStateStop2(
                            cBoolHandler.ToQoolNoChange(power_on_at_end),
                            cBoolHandler.ToQoolNoChange(dali_connected_at_end),
                            cBoolHandler.ToQoolNoChange(bps_enable_at_end),
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset
                            );

                    // Meldung aktivieren
                    myMessageControl.MessageEventTestResult(this.test_state.test_passed, this.test_state.test_aborted, this.test_state.error_references, this.test_state.warning_references, this.test_state.report_references, this.m_testparameters.m_all_units_tested);
                }
                else
                {
                    // Non-preamble 34x tests need m_preamble_has_run_once_34x.
                    if (this.m_testparameters.m_preamble_has_run_once_34x)
                    {
                        // Damit der Teil der in der MessageEvent aufgerufen wird in allen F‰llen gleich ist
                        mySequenceControl2.SetStandardAddress2(Constants2.eDeviceAddressType.None, null);
                        // Address 3 is cleared as in the 34x preamble.
                        mySequenceControl2.SetStandardAddress3(Constants2.eDeviceAddressType.None, null);
                        mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.None, null, Constants2.eInstanceAddressType.None, null);
                        mySequenceControl2.SetStandardAddress5(Constants2.eDeviceAddressType.None, null, Constants2.eFeatureAddressType.None, null);
                        mySequenceControl2.SetStandardAddress6(Constants2.eEventAddressType.NoEventAddress, 0, 0);
                        // All addresses are empty before the 34x message event.
                        mySequenceControl2.SetStandardAddress7(Constants2.eDevice105AddressType.None, null);                   

                        // Meldung aktivieren
                        myMessageControl.MessageEventTest(this.m_dll_name, this.m_dll_version, this.m_part, this.m_chapter, this.m_name, this.m_additional_info);

                        // PowerOn-Input setzen
                        if (!no_hardware_test)
                            mySequenceControl2.SetDefaultStateStart2(
                                cBoolHandler.ToQoolDefault(power_on_at_start),
                                cBoolHandler.ToQoolDefault(dali_connected_at_start),
                                cBoolHandler.ToQoolDefault(bps_enable_at_start),
                                eQool.NoChange,
                                eQool.NoChange,
                                eQool.NoChange,
                                eQool.NoChange,
                                eQool.NoChange,
                                eQool.NoChange,
                                eQool.NoChange
                                );
                        // Thread for test
                        lock (this.m_thread_lock)
                        {
                            // stop thread gracefully
                            if (!this.test_state.test_aborted)
                            {
                                // This is the guarded start for the 34x test.
                                try
                                {
                                    // One thread runs the 34x test.
                                    this.thread_Testsequence = new Thread(this.TestThread);
                                    this.thread_Testsequence.CurrentCulture = CultureInfo.InvariantCulture;
                                    this.thread_Testsequence.CurrentUICulture = CultureInfo.InvariantCulture;
                                    // Start is made under the lock.
                                    this.thread_Testsequence.Start();
                                }
                                catch { }
                            }
                        }

                        // Join for the 34x test. Exceptions are ignored.
                        try
                        {
                            this.thread_Testsequence.Join();    // wait until finished
                        }
                        catch { }
                        // The field is cleared before the end states.
                        this.thread_Testsequence = null;
                        // PowerOn-Input reset
                        if (!no_hardware_test)
                            mySequenceControl2.SetDefaultStateStop2(
                            cBoolHandler.ToQoolNoChange(power_on_at_end),
                            cBoolHandler.ToQoolNoChange(dali_connected_at_end),
                            cBoolHandler.ToQoolNoChange(bps_enable_at_end),
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset,
                            eQool.Reset
                            );

                        // Meldung aktivieren
                        myMessageControl.MessageEventTestResult(this.test_state.test_passed, this.test_state.test_aborted, this.test_state.error_references, this.test_state.warning_references, this.test_state.report_references, this.m_testparameters.m_all_units_tested);
                    }
                    else
                    {
                        // The missing 34x preamble leads to a skip with its own reason.
                        this.SetSkipped(true, "34x preamble is missing or not run properly");
                        // Rest of test ist skipped
                        SkipTest();
                    }
                }
            }
            else
            {
                // Damit der Teil der in der MessageEvent aufgerufen wird in allen F‰llen gleich ist
                mySequenceControl2.SetStandardAddress2(Constants2.eDeviceAddressType.None, null);
                // Any other part type falls through to here. It checks neither test_is_preamble
                // nor a preamble flag and always makes one plain pass with all addresses empty.
                mySequenceControl2.SetStandardAddress3(Constants2.eDeviceAddressType.None, null);
                mySequenceControl2.SetStandardAddress4(Constants2.eDeviceAddressType.None, null, Constants2.eInstanceAddressType.None, null);
                mySequenceControl2.SetStandardAddress5(Constants2.eDeviceAddressType.None, null, Constants2.eFeatureAddressType.None, null);
                mySequenceControl2.SetStandardAddress6(Constants2.eEventAddressType.NoEventAddress, 0, 0);
                // Address 7 is cleared last, completing the empty address state for the fallback
                // part types.
                mySequenceControl2.SetStandardAddress7(Constants2.eDevice105AddressType.None, null);                

                // Meldung aktivieren
                myMessageControl.MessageEventTest(this.m_dll_name, this.m_dll_version, this.m_part, this.m_chapter, this.m_name, this.m_additional_info);

                // PowerOn-Input setzen
                if (!no_hardware_test)
                    mySequenceControl2.SetDefaultStateStart2(
                        cBoolHandler.ToQoolDefault(power_on_at_start),
                        cBoolHandler.ToQoolDefault(dali_connected_at_start),
                        cBoolHandler.ToQoolDefault(bps_enable_at_start),
                        eQool.NoChange,
                        eQool.NoChange,
                        eQool.NoChange,
                        eQool.NoChange,
                        eQool.NoChange,
                        eQool.NoChange,
                        eQool.NoChange
                        );
                // Thread for test
                lock (this.m_thread_lock)
                {
                    // stop thread gracefully
                    if (!this.test_state.test_aborted)
                    {
                        // Even in the fallback, a recorded abort prevents the thread start, while
                        // the end states and the report still run.
                        try
                        {
                            // One thread runs the fallback test.
                            this.thread_Testsequence = new Thread(this.TestThread);
                            this.thread_Testsequence.CurrentCulture = CultureInfo.InvariantCulture;
                            this.thread_Testsequence.CurrentUICulture = CultureInfo.InvariantCulture;
                            // Start is made under the lock.
                            this.thread_Testsequence.Start();
                        }
                        catch { }
                    }
                }

                // Join for the fallback test. Exceptions are ignored, and the result still comes
                // from test_state.
                try
                {
                    this.thread_Testsequence.Join();    // wait until finished
                }
                catch { }
                // The field is cleared before the end states, leaving no thread reference once
                // RunTest returns.
                this.thread_Testsequence = null;
                // PowerOn-Input reset
                if (!no_hardware_test)
                    mySequenceControl2.SetDefaultStateStop2(
                        cBoolHandler.ToQoolNoChange(power_on_at_end),
                        cBoolHandler.ToQoolNoChange(dali_connected_at_end),
                        cBoolHandler.ToQoolNoChange(bps_enable_at_end),
                        eQool.Reset,
                        eQool.Reset,
                        eQool.Reset,
                        eQool.Reset,
                        eQool.Reset,
                        eQool.Reset,
                        eQool.Reset
                        );

                // Meldung aktivieren
                myMessageControl.MessageEventTestResult(this.test_state.test_passed, this.test_state.test_aborted, this.test_state.error_references, this.test_state.warning_references, this.test_state.report_references, this.m_testparameters.m_all_units_tested);

            }
        }
    }
}
