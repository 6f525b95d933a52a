using System;
using System.Globalization;
using GeneralInterfaces;
namespace InterfacesEd1
{
  //########################################################################################
  public abstract class aTestsequenceEd1 : aTestsequence
  {
    /// <summary>
    /// When set, both the start-state and stop-state bench calls are skipped; only messaging and
    /// the test thread run.
    /// </summary>
    protected bool no_hardware_test;

    // at_start changeable, at_stop not (but can be reseted) so it is possible to change the suggestions in cTest => RunTest

    protected bool? power_on_at_start = true;
    /// <summary>
    /// The end flags default to null, which means no change at stop; a test may set them to request
    /// a specific end state.
    /// </summary>
    protected bool? power_on_at_end;
    protected bool? dali_connected_at_start = true;
    protected bool? dali_connected_at_end;
    protected bool? bps_enable_at_start = true;
    protected bool? bps_enable_at_end;

    // To get access to the test parameters from the task level
    protected cTestparametersEd1 m_testparameters;

    // needed for test matchings
    public cDaliResultTestsequences dali_result = new cDaliResultTestsequences();

    public iSequencesControlEd1 mySequenceControl
    {
      get { return (iSequencesControlEd1)cBasicTestsequenceParameters.myInterfaceControl; }
    }

    protected aTestsequenceEd1() :base() { }

    // Basic routine
    protected void CreateTestEd1(string dll_name, string dll_version, double[] used_edition_compatibility, int basic_priority, string part, string chapter, string name, cObjectTree parent, cTestparametersEd1 testparameters)
    {
      CreateTest(dll_name, dll_version, used_edition_compatibility, basic_priority, part, chapter, name, parent);
      m_testparameters = testparameters;
    }

    // KEEP THIS CODE CLOSED, to let all working test.exe as compatible as possible
    protected void CreateTestEd1(string dll_name_version, int basic_priority, string part, string chapter, string name, cObjectTree parent, cTestparametersEd1 testparameters)
    {
      // testgroup prüft bereits größe, reicht aber nicht falls es von außen ohne Testgruppe angelegt wird
      if (dll_name_version.Length >= 8)
      {
        // The split is at the last space, so "MyTests 1.2.3" gives name "MyTests" and version
        // "1.2.3". Strings shorter than 8 characters or without a space are passed as both name
        // and version.
        int index = dll_name_version.LastIndexOf(" ");
        if (index >= 0)
        {
          CreateTestEd1(dll_name_version.Substring(0, index), dll_name_version.Substring(index + 1), new double[] { 1 }, basic_priority, part, chapter, name, parent, testparameters);
        }
        else
          CreateTestEd1(dll_name_version, dll_name_version, new double[] { 1 }, basic_priority, part, chapter, name, parent, testparameters);
      }
      else
        CreateTestEd1(dll_name_version, dll_name_version, new double[] { 1 }, basic_priority, part, chapter, name, parent, testparameters);
    }

    // Automatische Setzung der Parameter bei Testanfang hinzugefügt
    public override bool StartTest()
    {
      // Parameters are reset to their defaults for the used edition before the base class starts
      // the run, so values changed by a previous run do not carry over.
      SetDefaultParameters();

      return base.StartTest();
    }

    //*************************** main interface-----
    protected override void RunTest()
    {
      myMessageControl.MessageEventTest(m_dll_name, m_dll_version, m_part, m_chapter, m_name, m_additional_info);

      if (!no_hardware_test)
      {
        // At start, a null flag is converted with ToQoolDefault. At stop, null flags use
        // ToQoolNoChange, so the end flags (null unless set) leave power, bus and supply as the
        // test left them.
        mySequenceControl.SetDefaultStateStart(cBoolHandler.ToQoolDefault(power_on_at_start), cBoolHandler.ToQoolDefault(dali_connected_at_start), cBoolHandler.ToQoolDefault(bps_enable_at_start), eQool.DEFAULT, eQool.DEFAULT, eQool.DEFAULT, eQool.DEFAULT, eQool.DEFAULT, eQool.DEFAULT, eQool.DEFAULT, eQool.DEFAULT);
      }

      // Sync (lock gibts nicht in Java, dort synchronized)
      lock (m_thread_lock)
      {
        // new fix thread start and abort solution (without db memory)
        if (!test_state.test_aborted)
        {
          try
          {
            thread_Testsequence = new System.Threading.Thread(this.TestThread);
            // plateau solution: Culture exchange to culture invariant
            thread_Testsequence.CurrentCulture = CultureInfo.InvariantCulture;
            thread_Testsequence.CurrentUICulture = CultureInfo.InvariantCulture;

            thread_Testsequence.Start();
          }
          catch
          {
          }
        }
      }

      // Join threads, do not want to return before the test thread is finished
      try
      {
        // Join sits outside the lock and its exceptions are swallowed. If the test was aborted or
        // the thread failed to start, thread_Testsequence may be null or stale, and the stop state
        // and result report below still run.
        thread_Testsequence.Join();
      }
      catch
      {
      }

      // The field is cleared so that a later run never joins a thread that has already finished.
      thread_Testsequence = null;

      // Default stop
      if (!no_hardware_test)
      {
        mySequenceControl.SetDefaultStateStop(cBoolHandler.ToQoolNoChange(power_on_at_end), cBoolHandler.ToQoolNoChange(dali_connected_at_end), cBoolHandler.ToQoolNoChange(bps_enable_at_end), eQool.NO_CHANGE, eQool.NO_CHANGE, eQool.NO_CHANGE, eQool.NO_CHANGE, eQool.NO_CHANGE, eQool.NO_CHANGE, eQool.NO_CHANGE, eQool.NO_CHANGE);
      }

      // Reporting comes last, after the bench is restored, and also happens when the test was
      // aborted.
      myMessageControl.MessageEventTestResult(test_state.test_passed, test_state.test_aborted, test_state.error_references, test_state.warning_references,
        test_state.report_references);
    }

    protected void SetDefaultParameters()
    {
      m_testparameters.SetDefaultParameters(m_used_edition_compatibility);
    }
  }// class aTestsequence
}//namespace
