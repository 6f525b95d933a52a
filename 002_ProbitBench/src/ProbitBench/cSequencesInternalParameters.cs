/*
 * Carries the context handed to test sequences: the test object tree, a library hash, a scope
 * time, the edition in use and the number of gears. GetOptions builds it from global state, while
 * GetCopy and SetFromOptions copy it field by field.
 */
using GeneralInterfaces;
using ProbitBench.ProbitFramework;
using ProbitBench.SimulatorFramework;
using System;

namespace ProbitBench
{
    class cSequencesInternalParameters
    {
        /// <summary>
        /// Returns every field to the value a new instance has: null tree, empty hash,
        /// DateTime.MinValue and zero counts.
        /// </summary>
        public void LoadDefaultSetting()
         {
            m_test_tree = null;
            m_dll_hash = "";
            m_test_scope_time = DateTime.MinValue;
            m_number_of_gears = 0;
            m_used_edition = 0;

        }
        //////////////////////////////////////////////////////////////////////////////////////////////////////////
        // GetCopy
        //////////////////////////////////////////////////////////////////////////////////////////////////////////
        public cSequencesInternalParameters GetCopy()
        {
            // Returns a new instance filled through SetFromOptions. m_test_tree is a reference, so
            // the copy and the source share the same tree object.
            cSequencesInternalParameters options = new cSequencesInternalParameters();

            options.SetFromOptions(this);

            return options;
        }

        //////////////////////////////////////////////////////////////////////////////////////////////////////////
        // SetFromOptions
        //////////////////////////////////////////////////////////////////////////////////////////////////////////
        public void SetFromOptions(cSequencesInternalParameters options)
        {
            m_test_tree = options.m_test_tree;
            m_dll_hash = options.m_dll_hash;
            m_test_scope_time = options.m_test_scope_time;
            m_number_of_gears = options.m_number_of_gears;
            m_used_edition = options.m_used_edition;
        }
        //////////////////////////////////////////////////////////////////////////////////////////////////////////
        // GetOptions
        //////////////////////////////////////////////////////////////////////////////////////////////////////////
        public static cSequencesInternalParameters GetOptions(cObjectTree test_tree, string dll_hash, DateTime test_scope_time)
        {
            // The edition is 2 when EDITION2_MODE is set and 1 otherwise. The gear count comes
            // from the simulator only when the device reports gears, so it stays 0 for other
            // devices.
            cSequencesInternalParameters options = new cSequencesInternalParameters();

            options.m_test_tree = test_tree;
            options.m_dll_hash = dll_hash;
            options.m_test_scope_time = test_scope_time;

			// #785101 - параметр используемой версии передается в секвенсы.
			if (cGlobalProbit.EDITION2_MODE)
				options.m_used_edition = 2;
			else
				options.m_used_edition = 1;

			// сохраняем параметр кол-ва Gears
			options.m_number_of_gears = 0;
			if (cProbitFramework.cProbitDeviceInformation.IsProbitGears())
				options.m_number_of_gears = cSimulatorFramework.m_simulator.NumGearsSupported;
			
			return options;
        }

        #region Options

        public cObjectTree m_test_tree;
        public string m_dll_hash = "";
        public DateTime m_test_scope_time = DateTime.MinValue;

		public int m_number_of_gears;

		// индикатор установленой версии (ED1 / ED2)
		public double m_used_edition=0;

		#endregion
	}
}
