/*
 * Holds bus settings and a description of each logical unit as public mutable fields, with no
 * behavior of its own. Data nests from these global values to a list of cLogicalUnit, and from
 * each unit to a list of cInstanceInfo. Every list starts empty rather than null.
 */
using System.Collections.Generic;


namespace InterfacesEd2
{
    public class cGlobalEd2
    {
        public double Ibus = 250.0d; // [mA]
        public double VbusHigh = 16.0d; // [V]
        /// <summary>
        /// Fields without an initializer start at 0, false or null until a caller sets them.
        /// </summary>
        public double VbusLow;
        public bool busPowered;
        public bool internalBPS;
        public double internalVoltage;
        public double internalCurrent;
        public int currentUnderTestLogicalUnit;
        public int fallTime = 3; // [us]
        public int riseTime = 3; // [us]
        public int halfBitTime = 417;
        /// <summary>
        /// Set on its own and not computed from halfBitTime, so changing one does not update the
        /// other.
        /// </summary>
        public int doubleHalfBitTime = 833;
        public int settlingTime = 15;
        public bool safeLampConnection;
        public int startupTimeLimit;
        public int outputCapDelay;
        public List<cLogicalUnit> logicalUnit = new List<cLogicalUnit>();
        public class cInstanceInfo
        {
            public int instanceType;
            public List<int> featureTypesOnInstanceLevel = new List<int>();
        }

        public class cLogicalUnit
        {
            public bool runTest = false;
            public double versionNumber;
            public List<int> lightSource = new List<int>();
            public bool applicationController = false;
            /// <summary>
            /// Not tied to instanceData.Count, and nothing here keeps the two equal.
            /// </summary>
            public int numberOfInstances;
            public List<int> deviceType = new List<int>();
            public List<double> extendedVersionNumber = new List<double>();
            public List<int> featureTypesOnDeviceLevel = new List<int>();
            public List<cInstanceInfo> instanceData = new List<cInstanceInfo>();
        }

        public int numberShortAddresses;
        public bool multiMasterControlDevice;
        public string lightSourceType = "";
    }
}
