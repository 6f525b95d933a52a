/*
 * Shows and edits one Boolean property as Yes/No text across a list of gear access objects.
 * GetString asks GetValue for the value that all non-null entries share, which is read by
 * reflection, and turns it into display text through cYesNo. SetValue maps text back through
 * cYesNo, or accepts a Boolean directly, and writes the result to every non-null entry. All
 * members are static and keep no state between calls.
 */
using System;
using System.Collections.Generic;
using SupportLibrary.Reflection;

namespace ProbitBench.SimulatorFramework
{
    #region cPropertyGridBoolYesNoObject

    class cPropertyGridBoolYesNoObject
    {
        #region Construction

        /// <summary>
        /// Private constructor; the class is used only through its static methods.
        /// </summary>
        private cPropertyGridBoolYesNoObject() { }
        #endregion

        #region Private Methods

        // Compare objects
        private static bool IsEqual(Object a, Object b)
        {
            // Compared as nullable Boolean, so null equals only null, and true and false differ
            // from each other and from null.
            if (((Boolean?)a) == ((Boolean?)b))
                return true;

            return false;
        }

        // bool to string
        private static String GetValueString(Object v)
        {
            // Reached only with a non-null value from GetString. A boxed Boolean is turned into
            // display text by cYesNo.GetItem, and any other type gives "n.a.".
            if (v.GetType() == typeof(Boolean?))
            {
                if (v == null)
                    return "n.a.";
                else
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem((Boolean)v);
            }
            else if (v.GetType() == typeof(Boolean))
                return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem((Boolean)v);
            else
                return "n.a.";
        }

        // String to bool
        private static Object GetValueObject(Object v)
        {
            // Expects a non-null v. Text is mapped back by cYesNo.GetItem and boxed as Boolean?. A
            // Boolean passes through unchanged, and any other type gives null, so SetValue writes
            // nothing.
            if (v.GetType() == typeof(String))
                return (Boolean?)SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem((String)v);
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
        /// Returns the display text of the agreed value, "..." when entries differ, or "-" for a
        /// null or empty list or an agreed null.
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
            // Cleared on entry; it is set only when two entries are found to differ.
            multiple_values = false;

            if (gear_access_list != null && gear_access_list.Count > 0)
            {
                object result = null;
                // The first entry's value is the reference. If that entry is null, the reference
                // is null and any non-null value later counts as a difference.
                if (gear_access_list[0] != null)
                    result = GetProperty(property_name, gear_access_list[0]);

                // Returns as soon as one entry differs. Example: true, false, true stops at the
                // second entry, so GetString shows "...".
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
        /// A null list or a conversion that yields null leaves every entry untouched.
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
            // A null entry reads as null instead of reaching the reflection call.
            if (gf != null)
                return cReflection.GetProperty(property_name, gf);
            return null;
        }

        private static void SetProperty(Object value, string property_name, ProbitBench.SimulatorFramework.cGearPropertyAccessClass gf)
        {
            // Null entries in the list are skipped.
            if (gf != null)
                cReflection.SetProperty(property_name, value, gf);
        }
        #endregion
    }

    #endregion
}
