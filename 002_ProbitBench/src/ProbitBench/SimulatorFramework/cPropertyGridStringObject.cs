/*
 * Shows and edits one string property across a list of gear access objects. GetValue reads the
 * property by reflection from every non-null entry and returns it only when all entries hold equal
 * strings, and GetString displays that string directly. SetValue accepts only string input and
 * writes it to each non-null entry. The members are static and keep no state.
 */
using System;
using System.Collections.Generic;
using SupportLibrary.Reflection;

namespace ProbitBench.SimulatorFramework
{
    #region cPropertyGridStringObject

    class cPropertyGridStringObject
    {
        #region Construction

        /// <summary>
        /// Private constructor; only static use is intended.
        /// </summary>
        private cPropertyGridStringObject() { }
        #endregion

        #region Private Methods

        // Compare objects
        private static bool IsEqual(Object a, Object b)
        {
            // Object.Equals compares strings by contents rather than references; null equals
            // only null.
            if (Object.Equals(a, b))
                return true;

            return false;
        }

        // Object to string
        private static String GetValueString(Object v)
        {
            // GetString passes only non-null values. A string is returned as it is, and any other
            // type gives "n.a.".
            if (v.GetType() == typeof(String))
                if (v == null)
                    return "n.a.";
                else
                    return (String)v;
            else
                return "n.a.";
        }

        // Object to string
        private static Object GetValueObject(Object v)
        {
            // Expects a non-null v. Only strings pass, so an empty string is still written, while
            // any other type yields null and nothing is written.
            if (v.GetType() == typeof(String))
                return (String)v;
            else
                return null;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gives the common string, "..." when entries differ, or "-" when the list is null or
        /// empty or the common value is null.
        /// </summary>
        public static String GetString(String property_name, List<cGearPropertyAccessClass> gear_access_list)
        {
            Boolean multiple_values = false;
            object result = GetValue(ref multiple_values, property_name, gear_access_list);

            if (result != null)
                return GetValueString(result);
            else
                if (multiple_values == true)
                    return "...";
                else
                    return "-";
        }

        public static object GetValue(ref Boolean multiple_values, String property_name, List<cGearPropertyAccessClass> gear_access_list)
        {
            // Cleared first; set only when two entries differ.
            multiple_values = false;

            if (gear_access_list != null && gear_access_list.Count > 0)
            {
                object result = null;
                // The first entry supplies the reference. A null first entry makes the reference
                // null, so any later non-null string differs.
                if (gear_access_list[0] != null)
                    result = GetProperty(property_name, gear_access_list[0]);

                // Example: "A", "A", "B" stops at the third entry, so GetString shows "...".
                foreach (cGearPropertyAccessClass gf in gear_access_list)
                {
                    if (gf != null)
                    {
                        if (!IsEqual(GetProperty(property_name, gf), result))
                        {
                            multiple_values = true;
                            return null;
                        }
                    }
                }

                return result;
            }

            return null;
        }
        /// <summary>
        /// A null list or non-string input leaves all entries unchanged.
        /// </summary>
        public static void SetValue(Object v, String property_name, List<cGearPropertyAccessClass> gear_access_list)
        {
            if (gear_access_list != null)
            {
                object val = GetValueObject(v);

                if (val != null)
                {
                    foreach (cGearPropertyAccessClass gf in gear_access_list)
                        SetProperty(val, property_name, gf);
                }
            }
        }

        private static Object GetProperty(string property_name, ProbitBench.SimulatorFramework.cGearPropertyAccessClass gf)
        {
            // Null entries read as null instead of reaching reflection.
            if (gf != null)
                return cReflection.GetProperty(property_name, gf);
            return null;
        }

        private static void SetProperty(Object value, string property_name, ProbitBench.SimulatorFramework.cGearPropertyAccessClass gf)
        {
            // Null entries are skipped during the write.
            if (gf != null)
                cReflection.SetProperty(property_name, value, gf);
        }
        #endregion
    }

    #endregion
}
