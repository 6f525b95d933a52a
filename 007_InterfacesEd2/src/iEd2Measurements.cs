/*
 * Describes the device under test as filled in by preambles 101, 102 and 103: bus supply, timing
 * and power properties, plus a list of logical units for 102 and 103. Each description's ToString
 * emits bracketed fields, nesting the logical units' own text, and cTestparametersEd2 puts that
 * text into its additional info. SetDefaultParameters copies the bus and timing fields of 102 and
 * 103 into the shared test parameters, and their starting values match the defaults defined there.
 * The logical unit classes answer IsCapable queries for a type number and get their index and run
 * flag from cBaseLogicalUnit.
 */
using System.Collections.Generic;

namespace InterfacesEd2
{
    #region device descriptions
    /// <summary>
    /// Device description from preamble 101; of its fields, SetDefaultParameters reads only
    /// busPowered and internalBPS.
    /// </summary>
    public class cGlobalEd2_101
    {
        public bool labelAvailable;
        public bool literatureAvailable;
        public double Ibus = 250;
        public bool internalBPS;
        public double internalVoltage;
        public double guaranteedSupplyCurrent;
        public double maxSupplyCurrent;
        public double internalUsedCurrent;
        public double guaranteedPSUCurrent;
        public int powerSupplyDepleteTime;
        public bool busPowered;
        public bool integratedDevice;
        public bool singleMasterControlDevice;

        /// <summary>
        /// Emits Ibus first and then the other fields as adjacent [name:value] brackets with no
        /// separators; doubles use the default ToString, so their text follows the current culture.
        /// </summary>
        public override string ToString()
        {
            string str = "";
            str = str + "[Ibus:" + Ibus.ToString() + "]";
            str = str + "[labelAvailable:" + labelAvailable.ToString() + "]";
            str = str + "[literatureAvailable:" + literatureAvailable.ToString() + "]";
            str = str + "[internalBPS:" + internalBPS.ToString() + "]";
            str = str + "[internalVoltage:" + internalVoltage.ToString() + "]";
            str = str + "[guaranteedSupplyCurrent:" + guaranteedSupplyCurrent.ToString() + "]";
            str = str + "[maxSupplyCurrent:" + maxSupplyCurrent.ToString() + "]";
            str = str + "[internalUsedCurrent:" + internalUsedCurrent.ToString() + "]";
            str = str + "[guaranteedPSUCurrent:" + guaranteedPSUCurrent.ToString() + "]";
            str = str + "[powerSupplyDepleteTime:" + powerSupplyDepleteTime.ToString() + "]";
            str = str + "[busPowered:" + busPowered.ToString() + "]";
            str = str + "[integratedDevice:" + integratedDevice.ToString() + "]";
            str = str + "[singleMasterControlDevice:" + singleMasterControlDevice.ToString() + "]";
            return str;
        }
    }

    /// <summary>
    /// Device description from preamble 102, including its logical units.
    /// </summary>
    public class cGlobalEd2_102
    {
        /// <summary>
        /// The negative members lie outside the 0 to 3 range of A to D, so a check for a value of
        /// at least 0 separates real types from NOTPRESENT and UNKNOWN.
        /// </summary>
        public enum eType202
        {
            UNKNOWN = -2,
            NOTPRESENT = -1,
            A = 0,
            B,
            C,
            D
        }

        public int currentUnderTestLogicalUnit;
        public int numberShortAddresses;
        /// <summary>
        /// These start at the same values as the cTestparametersEd2 defaults (250, 16.0, 3, 3, 417,
        /// 833), so a preamble that leaves them untouched yields the default bus settings.
        /// </summary>
        public double Ibus = 250;
        public double VbusHigh = 16.0;
        public double VbusLow;
        public int fallTime = 3;
        public int riseTime = 3;
        public int halfBitTime = 417;
        public int doubleHalfBitTime = 833;
        public double settlingTime = 15.0;
        public int SupplyDischargeTime;
        public double LightMeasurementDelay = 40.0;
        public int PhysicalMin = 1;
        public bool busPowered;
        public bool internalBPSPresent;
        public bool internalBPS;
        public double internalVoltage;
        public double maxSupplyCurrent;
        public double internalUsedCurrent;
        public int powerSupplyDepleteTime;
        public bool literatureShutDown;
        public bool dcExternalPowerSupply;
        public bool safeLampConnection;
        public int startupTimeLimit;
        public int outputCapDelay;
        public string lightSourceType = "";
        public double NVMSaveTime = 30.0;
        public double LightOffThreshold;

        public List<cLogicalUnit> logicalUnit = new List<cLogicalUnit>();

        /// <summary>
        /// One logical unit of a 102 device; the private parameterless constructor makes callers
        /// supply refIdx through the index constructor.
        /// </summary>
        public class cLogicalUnit : cBaseLogicalUnit
        {
            public List<int> lightSource = new List<int>();
            public int numberLamps;
            public List<int> deviceType = new List<int>();
            public List<double> extendedVersionNumber = new List<double>();
            public eType202 em202Type = eType202.NOTPRESENT;

            private cLogicalUnit() : base()
            {
            }

            public cLogicalUnit(int idx) : base()
            {
                refIdx = idx;
            }

            /// <summary>
            /// True when sub_part_type appears in deviceType; an empty list gives false. Example:
            /// with deviceType {6, 8}, 8 gives true and 7 gives false.
            /// </summary>
            public bool IsCapable(int sub_part_type)
            {
                foreach (var entry in deviceType)
                {
                    if (sub_part_type == entry)
                    {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Writes each collection as a count followed by indexed entries, for example
            /// [deviceType.Count:2][0:6][1:8].
            /// </summary>
            public override string ToString()
            {
                string str = "";
                str = str + "[runTests:" + runTests.ToString() + "]";
                str = str + "[refIdx:" + refIdx.ToString() + "]";
                str = str + "[lightSource.Count:" + lightSource.Count.ToString() + "]";
                for (int i = 0; i < lightSource.Count; i++)
                {
                    str = str + "[" + i.ToString() + ":" + lightSource[i].ToString() + "]";
                }
                str = str + "[numberLamps:" + numberLamps.ToString() + "]";
                str = str + "[deviceType.Count:" + deviceType.Count.ToString() + "]";
                for (int i = 0; i < deviceType.Count; i++)
                {
                    str = str + "[" + i.ToString() + ":" + deviceType[i].ToString() + "]";
                }
                str = str + "[extendedVersionNumber.Count:" + extendedVersionNumber.Count.ToString() + "]";
                for (int i = 0; i < extendedVersionNumber.Count; i++)
                {
                    str = str + "[" + i.ToString() + ":" + extendedVersionNumber[i].ToString() + "]";
                }
                str = str + "[em202Type:" + em202Type.ToString() + "]";
                return str;
            }
        }

        /// <summary>
        /// Each logical unit is written as its index followed by its own text; the final bracket
        /// holds numberShortAddresses without a name label.
        /// </summary>
        public override string ToString()
        {
            string str = "";
            str = str + "[Ibus:" + Ibus.ToString() + "]";
            str = str + "[VbusHigh:" + VbusHigh.ToString() + "]";
            str = str + "[VbusLow:" + VbusLow.ToString() + "]";
            str = str + "[fallTime:" + fallTime.ToString() + "]";
            str = str + "[riseTime:" + riseTime.ToString() + "]";
            str = str + "[halfBitTime:" + halfBitTime.ToString() + "]";
            str = str + "[doubleHalfBitTime:" + doubleHalfBitTime.ToString() + "]";
            str = str + "[settlingTime:" + settlingTime.ToString() + "]";
            str = str + "[LightMeasurementDelay:" + LightMeasurementDelay.ToString() + "]";
            str = str + "[PhysicalMin:" + PhysicalMin.ToString() + "]";
            str = str + "[SupplyDischargeTime:" + SupplyDischargeTime.ToString() + "]";
            str = str + "[busPowered:" + busPowered.ToString() + "]";
            str = str + "[internalBPSPresent:" + internalBPSPresent.ToString() + "]";
            str = str + "[internalBPS:" + internalBPS.ToString() + "]";
            str = str + "[internalVoltage:" + internalVoltage.ToString() + "]";
            str = str + "[maxSupplyCurrent:" + maxSupplyCurrent.ToString() + "]";
            str = str + "[internalUsedCurrent:" + internalUsedCurrent.ToString() + "]";
            str = str + "[powerSupplyDepleteTime:" + powerSupplyDepleteTime.ToString() + "]";
            str = str + "[literatureShutDown:" + literatureShutDown.ToString() + "]";
            str = str + "[dcExternalPowerSupply:" + dcExternalPowerSupply.ToString() + "]";
            str = str + "[safeLampConnection:" + safeLampConnection.ToString() + "]";
            str = str + "[startupTimeLimit:" + startupTimeLimit.ToString() + "]";
            str = str + "[outputCapDelay:" + outputCapDelay.ToString() + "]";
            str = str + "[lightSourceType:" + lightSourceType + "]";
            str = str + "[NVMSaveTime:" + NVMSaveTime.ToString() + "]";
            str = str + "[LightOffThreshold:" + LightOffThreshold.ToString() + "]";
            str = str + "[logicalUnit.Count:" + logicalUnit.Count.ToString() + "]";
            for (int i = 0; i < logicalUnit.Count; i++)
            {
                str = str + "[" + i.ToString() + ":" + logicalUnit[i].ToString() + "]";
            }
            str = str + "[" + numberShortAddresses.ToString() + "]";
            return str;
        }
    }

    /// <summary>
    /// Device description from preamble 103; SetDefaultParameters copies its bus and timing fields
    /// in the same way as for 102, applied after them.
    /// </summary>
    public class cGlobalEd2_103
    {
        public int currentUnderTestLogicalUnit;
        public int numberShortAddresses;
        public double Ibus = 250;
        public double VbusHigh = 16.0;
        public double VbusLow;
        public int fallTime = 3;
        public int riseTime = 3;
        public int halfBitTime = 417;
        public int doubleHalfBitTime = 833;
        public int settlingTime = 15;
        public bool multiMasterControlDevice;
        public int Receiver_Startup_Time;
        public bool busPowered;
        public bool internalBPSPresent;
        public bool internalBPS;
        public double internalVoltage;
        public double maxSupplyCurrent;
        public double internalUsedCurrent;
        public double guaranteedPSUCurrent;
        public int powerSupplyDepleteTime;
        public bool literatureShutDown;
        public double NVMSaveTime = 30.0;
        public bool identificationMethodExists;

        public List<cLogicalUnit> logicalUnit = new List<cLogicalUnit>();

        /// <summary>
        /// One logical unit of a 103 device; its capabilities come from device-level features and
        /// from each of its instances.
        /// </summary>
        public class cLogicalUnit : cBaseLogicalUnit
        {
            public bool applicationController;
            public bool applicationControllerAlwaysActive;
            public double versionNumber;
            public List<double> extendedVersionNumber = new List<double>();
            public List<int> featureTypesOnDeviceLevel = new List<int>();
            public int numberOfInstances;
            public List<cInstanceInfo> instanceData = new List<cInstanceInfo>();

            private cLogicalUnit() : base()
            {
            }

            public cLogicalUnit(int idx) : base()
            {
                refIdx = idx;
            }

            /// <summary>
            /// Checks device-level feature types first, then for each instance its instanceType and
            /// its instance-level feature types, returning true on the first hit. A match counts
            /// whether or not runTests is set on the unit or the instance. Example: no device-level
            /// features and one instance of type 3 with features {30}: 3 and 30 give true, 4 gives
            /// false.
            /// </summary>
            public bool IsCapable(int sub_part_type)
            {
                foreach (var entry in featureTypesOnDeviceLevel)
                {
                    if (sub_part_type == entry)
                    {
                        return true;
                    }
                }

                for (int i = 0; i < instanceData.Count; i++)
                {
                    if(instanceData[i].instanceType == sub_part_type)
                    {
                        return true;
                    }

                    foreach (var entry in instanceData[i].featureTypesOnInstanceLevel)
                    {
                        if (sub_part_type == entry)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }

            public override string ToString()
            {
                string str = "";
                str = str + "[runTests:" + runTests.ToString() + "]";
                str = str + "[refIdx:" + refIdx.ToString() + "]";
                str = str + "[applicationController:" + applicationController.ToString() + "]";
                str = str + "[applicationControllerAlwaysActive:" + applicationControllerAlwaysActive.ToString() + "]";
                str = str + "[versionNumber:" + versionNumber.ToString() + "]";
                str = str + "[extendedVersionNumber.Count:" + extendedVersionNumber.Count.ToString() + "]";
                for (int i = 0; i < extendedVersionNumber.Count; i++)
                {
                    str = str + "[" + i.ToString() + ":" + extendedVersionNumber[i].ToString() + "]";
                }
                str = str + "[featureTypesOnDeviceLevel.Count:" + featureTypesOnDeviceLevel.Count.ToString() + "]";
                for (int i = 0; i < featureTypesOnDeviceLevel.Count; i++)
                {
                    str = str + "[" + i.ToString() + ":" + featureTypesOnDeviceLevel[i].ToString() + "]";
                }
                str = str + "[numberOfInstances:" + numberOfInstances.ToString() + "]";
                str = str + "[instanceData.Count:" + instanceData.Count.ToString() + "]";
                for (int i = 0; i < instanceData.Count; i++)
                {
                    str = str + "[" + i.ToString() + ":" + instanceData[i].ToString() + "]";
                }
                return str;
            }
        }

        /// <summary>
        /// One instance of a 103 logical unit; unlike the logical units, its runTests starts true.
        /// </summary>
        public class cInstanceInfo
        {
            public bool runTests = true;
            public int instanceType;
            public List<int> featureTypesOnInstanceLevel = new List<int>();

            public override string ToString()
            {
                string str = "";
                str = str + "[runTests:" + runTests.ToString() + "]";
                str = str + "[instanceType:" + instanceType.ToString() + "]";
                str = str + "[featureTypesOnInstanceLevel.Count:" + featureTypesOnInstanceLevel.Count.ToString() + "]";
                for (int i = 0; i < featureTypesOnInstanceLevel.Count; i++)
                {
                    str = str + "[" + i.ToString() + ":" + featureTypesOnInstanceLevel[i].ToString() + "]";
                }
                return str;
            }
        }

        /// <summary>
        /// Nests each logical unit's text, which in turn nests the text of its instances, so the
        /// result grows with units times instances.
        /// </summary>
        public override string ToString()
        {
            string str = "";
            str = str + "[Ibus:" + Ibus.ToString() + "]";
            str = str + "[VbusHigh:" + VbusHigh.ToString() + "]";
            str = str + "[VbusLow:" + VbusLow.ToString() + "]";
            str = str + "[fallTime:" + fallTime.ToString() + "]";
            str = str + "[riseTime:" + riseTime.ToString() + "]";
            str = str + "[halfBitTime:" + halfBitTime.ToString() + "]";
            str = str + "[doubleHalfBitTime:" + doubleHalfBitTime.ToString() + "]";
            str = str + "[settlingTime:" + settlingTime.ToString() + "]";
            str = str + "[multiMasterControlDevice:" + multiMasterControlDevice.ToString() + "]";
            str = str + "[Receiver_Startup_Time:" + Receiver_Startup_Time.ToString() + "]";
            str = str + "[busPowered:" + busPowered.ToString() + "]";
            str = str + "[internalBPSPresent:" + internalBPSPresent.ToString() + "]";
            str = str + "[internalBPS:" + internalBPS.ToString() + "]";
            str = str + "[internalVoltage:" + internalVoltage.ToString() + "]";
            str = str + "[maxSupplyCurrent:" + maxSupplyCurrent.ToString() + "]";
            str = str + "[internalUsedCurrent:" + internalUsedCurrent.ToString() + "]";
            str = str + "[guaranteedPSUCurrent" + guaranteedPSUCurrent.ToString() + "]";
            str = str + "[powerSupplyDepleteTime:" + powerSupplyDepleteTime.ToString() + "]";
            str = str + "[literatureShutDown:" + literatureShutDown.ToString() + "]";
            str = str + "[NVMSaveTime:" + NVMSaveTime.ToString() + "]";
            str = str + "[identificationMethodExists" + identificationMethodExists.ToString() + "]";
            str = str + "[logicalUnit.Count:" + logicalUnit.Count.ToString() + "]";
            for (int i = 0; i < logicalUnit.Count; i++)
            {
                str = str + "[" + i.ToString() + ":" + logicalUnit[i].ToString() + "]";
            }
            str = str + "[numberShortAddresses:" + numberShortAddresses.ToString() + "]";
            return str;
        }
    }
    #endregion

    #region 8x3 device descriptions
    /// <summary>
    /// Common base for logical units. runTests starts false and refIdx starts at -1 until a
    /// subclass's index constructor sets it; the protected constructor lets only subclasses create
    /// instances.
    /// </summary>
    public abstract class cBaseLogicalUnit
    {
        public bool runTests = false;
        public int refIdx = -1;

        protected cBaseLogicalUnit()
        {
        }
    }

}
#endregion
