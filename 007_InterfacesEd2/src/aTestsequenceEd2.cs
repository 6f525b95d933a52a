/*
 * Holds the shared state of a test sequence and the setup steps that run before the base sequence
 * does. Each CreateTestEd2 variant first calls CreateTest, then records the test parameters and
 * the global-parameter objects. The part-specific variants also fix m_part_type and set each
 * per-part global that the chosen part does not use to null. The hardware control object is
 * reached through a static interface-control reference, cast to iSequencesControlEd2 on every
 * access. StartTest times the whole run: it starts the timer, applies defaults, additional info,
 * chapter and hardware checks, runs the base sequence, then stops the timer.
 */
using GeneralInterfaces;
using Constants2 = ProbitConstants.DALI.Constants2;

namespace InterfacesEd2
{
    public abstract partial class aTestsequenceEd2 : aTestsequence
    {
        protected bool no_hardware_test;
        protected bool? power_on_at_end;
        protected bool? dali_connected_at_end;
        protected bool? bps_enable_at_end;
        protected bool halt_occured;
        protected bool test_is_preamble;
        protected bool test_is_multi_master_only;
        protected int? answer;
        protected cTestNumber active_test_number;
        protected cTestparametersEd2 m_testparameters;
        protected ePartType m_part_type;
        protected int? m_sub_part_type;
        protected cGlobalEd2_101 m_global_101;
        protected cGlobalEd2_102 m_global_102;
        protected cGlobalEd2_103 m_global_103;
        protected cGlobalEd2_104 m_global_104;
        protected cGlobalEd2_105 m_global_105;
        protected cTestDuration m_test_duration;
        protected cGlobalEd2 m_global;
        protected bool broadcast_testing_required;
        protected bool broadcast_testing_compatible;
        protected bool? dali_disconnected_at_end;
        protected bool multi_master_transmitter_required;
        /// <summary>
        /// Private and null at start; while it stays null, DALIInterfaceType asks the sequence
        /// control instead.
        /// </summary>
        private Constants2.eDALIInterfaceType? m_overwrite_used_dali_interface = null;
        /// <summary>
        /// Private and null at start; nothing in this part of the class reads or writes it.
        /// </summary>
        private ulong? m_wired_bus_recording_time_limit_in_µs = null;
        /// <summary>
        /// Casts on every read rather than caching, so it follows whatever object
        /// myInterfaceControl holds at the time; an object that does not implement
        /// iSequencesControlEd2 throws InvalidCastException here.
        /// </summary>
        public iSequencesControlEd2 mySequenceControl2
        {
            get
            {
                return ((iSequencesControlEd2)cBasicTestsequenceParameters.myInterfaceControl);
            }
        }
        public eHardwareType HardwareType
        {
            get
            {
                return mySequenceControl2.GetHardwareType();
            }
        }
        public Constants2.eDALIInterfaceType DALIInterfaceType
        {
            get
            {
                // A stored override takes precedence over what the hardware control reports.
                if (!m_overwrite_used_dali_interface.HasValue)
                {
                    return mySequenceControl2.GetDALIInterfaceType();
                }
                else
                {
                    // Reached only when HasValue is true, so the cast from the nullable to the
                    // enum cannot throw.
                    return (Constants2.eDALIInterfaceType)m_overwrite_used_dali_interface;
                }
            }
        }
        /// <summary>
        /// These five accessors return whatever the last CreateTest variant stored, so a global
        /// that the chosen part does not use reads as null.
        /// </summary>
        public cGlobalEd2_101 CurrentGlobalParameters101 => m_global_101;
        public cGlobalEd2_102 CurrentGlobalParameters102 => m_global_102;
        public cGlobalEd2_103 CurrentGlobalParameters103 => m_global_103;
        public cGlobalEd2_104 CurrentGlobalParameters104 => m_global_104;
        public cGlobalEd2_105 CurrentGlobalParameters105 => m_global_105;
        /// <summary>
        /// Part 101 uses only its own global object; the other four per-part globals are cleared so
        /// earlier values cannot leak into this test.
        /// </summary>
        protected void CreateTestEd2_101(string dll_name, string dll_version, double[] used_edition_compatibility, int basic_priority, string part, string chapter, string name, cObjectTree parent, cTestparametersEd2 testparameters, cGlobalEd2_101 global_101) {
            CreateTest(dll_name, dll_version, used_edition_compatibility, basic_priority, part, chapter, name, parent);
            m_testparameters = testparameters;
            m_part_type = ePartType._101;
            m_global_101 = global_101;
            m_global_102 = null;
            m_global_103 = null;
            m_global_104 = null;
            m_global_105 = null;
        }
        protected void CreateTestEd2_102(string dll_name, string dll_version, double[] used_edition_compatibility, int basic_priority, string part, string chapter, string name, cObjectTree parent, cTestparametersEd2 testparameters, cGlobalEd2_102 global_102) {
            CreateTest(dll_name, dll_version, used_edition_compatibility, basic_priority, part, chapter, name, parent);
            m_testparameters = testparameters;
            m_part_type = ePartType._102;
            m_global_101 = null;
            m_global_102 = global_102;
            m_global_103 = null;
            m_global_104 = null;
            m_global_105 = null;
        }
        protected void CreateTestEd2_103(string dll_name, string dll_version, double[] used_edition_compatibility, int basic_priority, string part, string chapter, string name, cObjectTree parent, cTestparametersEd2 testparameters, cGlobalEd2_103 global_103) {
            CreateTest(dll_name, dll_version, used_edition_compatibility, basic_priority, part, chapter, name, parent);
            m_testparameters = testparameters;
            m_part_type = ePartType._103;
            m_global_101 = null;
            m_global_102 = null;
            m_global_103 = global_103;
            m_global_104 = null;
            m_global_105 = null;
        }
        /// <summary>
        /// Part 104 keeps the 102 and 103 globals alongside its own, and only 101 and 105 are
        /// cleared.
        /// </summary>
        protected void CreateTestEd2_104(string dll_name, string dll_version, double[] used_edition_compatibility, int basic_priority, string part, string chapter, string name, cObjectTree parent, cTestparametersEd2 testparameters, cGlobalEd2_102 global_102, cGlobalEd2_103 global_103, cGlobalEd2_104 global_104) {
            CreateTest(dll_name, dll_version, used_edition_compatibility, basic_priority, part, chapter, name, parent);
            m_testparameters = testparameters;
            m_part_type = ePartType._104;
            m_global_101 = null;
            m_global_102 = global_102;
            m_global_103 = global_103;
            m_global_104 = global_104;
            m_global_105 = null;
        }
        /// <summary>
        /// Mirrors the 104 variant but stores a 105 global: 102, 103 and 105 are kept, and 101 and
        /// 104 are set to null.
        /// </summary>
        protected void CreateTestEd2_105(string dll_name, string dll_version, double[] used_edition_compatibility, int basic_priority, string part, string chapter, string name, cObjectTree parent, cTestparametersEd2 testparameters, cGlobalEd2_102 global_102, cGlobalEd2_103 global_103, cGlobalEd2_105 global_105) {
            CreateTest(dll_name, dll_version, used_edition_compatibility, basic_priority, part, chapter, name, parent);
            m_testparameters = testparameters;
            m_part_type = ePartType._105;
            m_global_101 = null;
            m_global_102 = global_102;
            m_global_103 = global_103;
            m_global_104 = null;
            m_global_105 = global_105;
        }
        /// <summary>
        /// Part 153 has no global object of its own; it keeps the 102 and 103 globals and clears
        /// the other three.
        /// </summary>
        protected void CreateTestEd2_153(string dll_name, string dll_version, double[] used_edition_compatibility, int basic_priority, string part, string chapter, string name, cObjectTree parent, cTestparametersEd2 testparameters, cGlobalEd2_102 global_102, cGlobalEd2_103 global_103) {
            CreateTest(dll_name, dll_version, used_edition_compatibility, basic_priority, part, chapter, name, parent);
            m_testparameters = testparameters;
            m_part_type = ePartType._153;
            m_global_101 = null;
            m_global_102 = global_102;
            m_global_103 = global_103;
            m_global_104 = null;
            m_global_105 = null;
        }
        /// <summary>
        /// Sets only the general global object. It leaves m_part_type and all five per-part globals
        /// exactly as they were before the call.
        /// </summary>
        protected void CreateTestEd2(string dll_name, string dll_version, double[] used_edition_compatibility, int basic_priority, string part, string chapter, string name, cObjectTree parent, cTestparametersEd2 testparameters, cGlobalEd2 global) {
            CreateTest(dll_name, dll_version, used_edition_compatibility, basic_priority, part, chapter, name, parent);
            m_testparameters = testparameters;
            m_global = global;
        }
        /// <summary>
        /// Same effect as CreateTestEd2_101; the compiler picks this overload from the static type
        /// of the last argument, so a cGlobalEd2_101 argument lands here.
        /// </summary>
        protected void CreateTestEd2(string dll_name, string dll_version, double[] used_edition_compatibility, int basic_priority, string part, string chapter, string name, cObjectTree parent, cTestparametersEd2 testparameters, cGlobalEd2_101 global_101) {
            CreateTest(dll_name, dll_version, used_edition_compatibility, basic_priority, part, chapter, name, parent);
            m_testparameters = testparameters;
            m_part_type = ePartType._101;
            m_global_101 = global_101;
            m_global_102 = null;
            m_global_103 = null;
            m_global_104 = null;
            m_global_105 = null;
        }
        /// <summary>
        /// Same effect as CreateTestEd2_102, selected when the last argument is typed
        /// cGlobalEd2_102.
        /// </summary>
        protected void CreateTestEd2(string dll_name, string dll_version, double[] used_edition_compatibility, int basic_priority, string part, string chapter, string name, cObjectTree parent, cTestparametersEd2 testparameters, cGlobalEd2_102 global_102) {
            CreateTest(dll_name, dll_version, used_edition_compatibility, basic_priority, part, chapter, name, parent);
            m_testparameters = testparameters;
            m_part_type = ePartType._102;
            m_global_101 = null;
            m_global_102 = global_102;
            m_global_103 = null;
            m_global_104 = null;
            m_global_105 = null;
        }
        /// <summary>
        /// Same effect as CreateTestEd2_103. There is no overload for 104, 105 or 153, because
        /// those need several global objects and go through their named variants.
        /// </summary>
        protected void CreateTestEd2(string dll_name, string dll_version, double[] used_edition_compatibility, int basic_priority, string part, string chapter, string name, cObjectTree parent, cTestparametersEd2 testparameters, cGlobalEd2_103 global_103) {
            CreateTest(dll_name, dll_version, used_edition_compatibility, basic_priority, part, chapter, name, parent);
            m_testparameters = testparameters;
            m_part_type = ePartType._103;
            m_global_101 = null;
            m_global_102 = null;
            m_global_103 = global_103;
            m_global_104 = null;
            m_global_105 = null;
        }
        public override bool StartTest() {
            // A new timer is built on each run, keyed by the chapter-with-part text, so a repeated
            // run does not add to the previous duration.
            m_test_duration = new cTestDuration(GetChapterWithPart());
            m_test_duration.Start();
            // The setup calls run in this order before base.StartTest, so that when the base
            // sequence starts, defaults, additional info, the current chapter and the hardware
            // check have all been applied.
            SetDefaultParameters();
            SetAdditionalInfo();
            SetCurrentTestChapter();
            CheckHardwareCompatibility();
            // The base result is kept in a local so the timer can be stopped before it is
            // returned; the measured time therefore covers setup as well as the base run.
            bool b = base.StartTest();
            m_test_duration.Stop();
            return b;
        }
    }
}
