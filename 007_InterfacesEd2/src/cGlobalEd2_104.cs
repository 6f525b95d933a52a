/*
 * Keeps a list of logical units and sorts each one by its exact runtime type. A
 * cGlobalEd2_102.cLogicalUnit counts as not a control device, a cGlobalEd2_103.cLogicalUnit counts
 * as one, and anything else, null included, counts as not. The index overload passes the unit at
 * that index to the type check, and ToString uses the same check to build its text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace InterfacesEd2
{
    public class cGlobalEd2_104
    {
        public int currentUnderTestLogicalUnit;
        public List<cBaseLogicalUnit> logicalUnit = new List<cBaseLogicalUnit>();

        public bool IsControlDevice(cBaseLogicalUnit lu)
        {
            if (lu is object)
            {
                // GetType() matches the exact type, so a subclass of either type falls through to
                // false.
                if (lu.GetType() == typeof(cGlobalEd2_102.cLogicalUnit))
                    return false; // This is not a control device, it is a LIGHT SOURCE

                if (lu.GetType() == typeof(cGlobalEd2_103.cLogicalUnit))
                    return true; // This IS a control device
            }
            return false; // No idea if this is a control device or not
        }

        public bool IsControlDevice(int idx)
        {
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
                // With a 102 unit and then a 103 unit, this gives
                // "[logicalUnit.Count:2][0:[IsControlDevice:False]…][1:[IsControlDevice:True]…]",
                // where each unit's own ToString text follows its flag.
                ret = ret + "[" + i.ToString() + ":[IsControlDevice:" + IsControlDevice(logicalUnit[i]).ToString() + "]" + logicalUnit[i].ToString() + "]";
            }

            return ret;
        }
    }
}
