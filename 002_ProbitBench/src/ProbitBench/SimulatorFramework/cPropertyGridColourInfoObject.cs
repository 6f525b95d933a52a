/*
 * Wraps one property name and a list of gear access objects so that a property grid can show and
 * edit a colour info value those objects share. ToString and GetProperty go through GetValue,
 * which reads the property by reflection from each object and yields a value only when every
 * non-null object matches the first object's value. SetProperty writes one colour info value into
 * every non-null object. The static members hold the same read, compare and write logic and can
 * also be called without an instance.
 */
using ProbitConstants.Probit.Defines;
using System.Collections.Generic;

namespace ProbitBench.SimulatorFramework
{
    internal class cPropertyGridColourInfoObject
    {
        /// <summary>
        /// Property that is read from and written to each object of the list below.
        /// </summary>
        private string m_property_name;
        /// <summary>
        /// Held by reference, so objects the caller later adds to or removes from this list are
        /// seen by later reads and writes.
        /// </summary>
        private List<cGearPropertyAccessClass> m_gear_access_list;

        public cPropertyGridColourInfoObject(string property_name, List<cGearPropertyAccessClass> gear_access_list)
        {
            m_property_name = property_name;
            m_gear_access_list = gear_access_list;
        }

        public override string ToString()
        {
            return GetString(m_property_name, m_gear_access_list);
        }

        /// <summary>
        /// Returns null both when the objects disagree, with multiple_values set, and when the list
        /// is null or empty.
        /// </summary>
        public cColourInfo GetProperty(ref bool multiple_values)
        {
            return (cColourInfo)GetValue(ref multiple_values, m_property_name, m_gear_access_list);
        }

        public void SetProperty(cColourInfo v)
        {
            SetValue(v, m_property_name, m_gear_access_list);
        }

        /// <summary>
        /// The copy shares the same list object, not a copy of it.
        /// </summary>
        public cPropertyGridColourInfoObject GetCopy()
        {
            return new cPropertyGridColourInfoObject(m_property_name, m_gear_access_list);
        }

        /// <summary>
        /// Agreement is decided by cColourInfo.IsEqual, not by reference.
        /// </summary>
        private static bool IsEqual(object a, object b)
        {
            if (cColourInfo.IsEqual((cColourInfo)a, (cColourInfo)b))
                return true;
            return false; 
        }

        private static string GetValueString(object v)
        {
            if (v.GetType() == typeof(cColourInfo))
            {
                if (v == null)
                    return "n.a.";
                return ((cColourInfo)v).ToString();
            }

            return "n.a.";
        }

        private static object GetValueObject(object v)
        {
            // Text is never turned into a colour info value, so typed text writes nothing; only a
            // cColourInfo instance is passed on.
            if (v.GetType() == typeof(string))
                return null;
            else if (v.GetType() == typeof(cColourInfo))
                return (cColourInfo)v;

            return null;
        }

        /// <summary>
        /// Gives the value's own text when all objects agree, "..." when they differ, and "-" for a
        /// null or empty list.
        /// </summary>
        public static string GetString(string property_name, List<cGearPropertyAccessClass> gear_access_list)
        {
            bool multiple_values = false;
            object v = GetValue(ref multiple_values, property_name, gear_access_list);

            if (v != null)
                return GetValueString(v);

            if (v == null)
            {
                if (multiple_values)
                    return "...";
            }

            return "-";
        }

        public static object GetValue(ref bool multiple_values, string property_name, List<cGearPropertyAccessClass> gear_access_list)
        {
            multiple_values = false;

            if ((gear_access_list != null) && (gear_access_list.Count > 0))
            {
                object v = null;

                if (gear_access_list[0] != null)
                    v = GetProperty(property_name, gear_access_list[0]);

                foreach (cGearPropertyAccessClass o in gear_access_list)
                {
                    if (o != null)
                    {
                        object v2 = (object)GetProperty(property_name, o);
                        if (!IsEqual(v2, v))
                        {
                            multiple_values = true;
                            return null;
                        }
                    }
                }

                return (object)v;
            }

            return null;
        }

        public static void SetValue(object v, string property_name, List<cGearPropertyAccessClass> gear_access_list)
        {
            if (gear_access_list != null)
            {
                object v2 = GetValueObject(v);

                if (v2 == null)
                    return;

                // The same converted instance is passed for every object.
                foreach (cGearPropertyAccessClass o in gear_access_list)
                    SetProperty(v2, property_name, o);
            }
        }

        private static object GetProperty(string property_name, cGearPropertyAccessClass gf)
        {
            if (gf != null)
                return SupportLibrary.Reflection.cReflection.GetProperty(property_name, gf);

            return null;
        }

        private static void SetProperty(object value, string property_name, cGearPropertyAccessClass gf)
        {
            if (gf != null)
                SupportLibrary.Reflection.cReflection.SetProperty(property_name, value, gf);
        }
    }
}
