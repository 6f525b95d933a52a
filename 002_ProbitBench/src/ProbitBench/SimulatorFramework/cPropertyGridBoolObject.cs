/*
 * Shows and edits one Boolean property across a list of gear access objects, so several items can
 * be edited as one. GetString calls GetValue, which reads the named property by reflection from
 * every non-null entry and yields a value only when all entries agree, then formats it as text.
 * SetValue converts the incoming text or Boolean and writes it to every non-null entry. All
 * members are static and share no state.
 */
using System;
using System.Collections.Generic;
using SupportLibrary.Reflection;

namespace ProbitBench.SimulatorFramework
{
    #region cPropertyGridBoolObject

    class cPropertyGridBoolObject
    {
        #region Construction

        /// <summary>
        /// Private, so the class cannot be instantiated and callers use only the static methods.
        /// </summary>
        private cPropertyGridBoolObject() { }
        #endregion

        #region Private Methods

        // Compare objects
        private static bool IsEqual(Object a, Object b)
        {
            // Both sides are unboxed as nullable Boolean, so two nulls compare equal while null
            // against true or false does not.
            if (((Boolean?)a) == ((Boolean?)b))
                return true;

            return false;
        }

        // bool to string
        private static String GetValueString(Object v)
        {
            // GetString passes only non-null values here. A boxed Boolean gives "True" or "False",
            // and any other type gives "n.a.".
            if (v.GetType() == typeof(Boolean?))
            {
                if (v == null)
                    return "n.a.";
                else
                    return ((Boolean)v).ToString();
            }
            else if (v.GetType() == typeof(Boolean))
                return ((Boolean)v).ToString();
            else
                return "n.a.";
        }

        // String to bool
        private static Object GetValueObject(Object v)
        {
            // Expects a non-null v, since GetType is called on it. Convert.ToBoolean accepts
            // "true" or "false" in any letter case and ignores surrounding spaces, while text such
            // as "yes" throws FormatException.
            if (v.GetType() == typeof(String))
                try
                {
                    return (Boolean?)Convert.ToBoolean((String)v);
                }
                catch
                {
                    // A boxed null Boolean? is a null reference, so SetValue then writes nothing.
                    return (Boolean?)null;
                }
            else if (v.GetType() == typeof(Boolean?))
                return (Boolean?)(Boolean?)v;
            else if (v.GetType() == typeof(Boolean))
                return (Boolean?)(Boolean)v;
            else
                return null;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// There are three outcomes: the shared value as text, "..." when the entries disagree, and
        /// "-" when the list is null or empty or the agreed value is null.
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

        public static object GetValue (ref Boolean multiple_values, String property_name, List<cGearPropertyAccessClass> gear_access_list)
        {
            // Reset first, so a value the caller passed in never survives into the result.
            multiple_values = false;

            if (gear_access_list != null && gear_access_list.Count > 0)
            {
                object result = null;
                // A null first entry leaves result null, so any later entry with a non-null value
                // counts as a difference.
                if (gear_access_list[0] != null)
                    result = GetProperty(property_name, gear_access_list[0]);

                // Example: values true, true, false stop at the third entry, with multiple_values
                // set to true and a null result. The first entry is visited again and always
                // matches itself.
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
        /// Nothing is written when the list is null or the input does not convert. An empty list
        /// simply writes nothing.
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
            // Null entries read as null, so they match a result that is also null.
            if (gf != null)
                return cReflection.GetProperty(property_name, gf);
            return null;
        }

        private static void SetProperty(Object value, string property_name, ProbitBench.SimulatorFramework.cGearPropertyAccessClass gf)
        {
            // Null entries are skipped rather than written.
            if (gf != null)
                cReflection.SetProperty(property_name, value, gf);
        }
        #endregion
    }

    #endregion
}
