/*
 * Stores logical units together with which one is under test, by index and by short address. It
 * decides whether a unit is a control device by matching its exact runtime type against the 102
 * and 103 logical unit classes. Any other type, or null, gives false. ToString lists each unit
 * with that verdict.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace InterfacesEd2
{
    public class cGlobalEd2_105
    {
        public int currentUnderTestLogicalUnit;
        public int currentUnderTestLogicalUnitShortAddress;
        /// <summary>
        /// These are plain stored counts, and nothing in this class derives them from logicalUnit.
        /// </summary>
        public int number_of_logical_units_102;
        public int number_of_logical_units_103;
        public List<cBaseLogicalUnit> logicalUnit = new List<cBaseLogicalUnit>();

        public bool IsControlDevice(cBaseLogicalUnit lu)
        {
            if (lu is object)
            {
                if (lu.GetType() == typeof(cGlobalEd2_102.cLogicalUnit))
                    return false; // This is not a control device, it is a LIGHT SOURCE

                // An exact type match: a class derived from cGlobalEd2_103.cLogicalUnit gets
                // false.
                if (lu.GetType() == typeof(cGlobalEd2_103.cLogicalUnit))
                    return true; // This IS a control device
            }
            return false; // No idea if this is a control device or not
        }

        public bool IsControlDevice(int idx)
        {
            // When idx is at or beyond Count, this returns false rather than reading the list.
            if (logicalUnit is object && idx < logicalUnit.Count)
            {
                return IsControlDevice(logicalUnit[idx]);
            }
            return false;
        }

        public override string ToString()
        {
            var ret = "";
            ret = ret + "[logicalUnit.Count:" + logicalUnit.Count.ToString() + "]";

            for (int i = 0;  i < logicalUnit.Count; i++)
            {
                ret = ret + "[" + i.ToString() + ":[IsControlDevice:" + IsControlDevice(logicalUnit[i]).ToString() + "]" + logicalUnit[i].ToString() + "]";
            }

            return ret;
        }
    }
}
