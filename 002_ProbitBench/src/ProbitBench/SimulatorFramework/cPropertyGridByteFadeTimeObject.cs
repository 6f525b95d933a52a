/*
 * Shows and edits one byte property as a fade-time display across a list of gear access objects.
 * GetValue collects the property by reflection from each non-null entry and returns it only if
 * every entry holds the same value. GetString renders it through cDataGridCell.ConvertToValue in
 * fade-time mode. SetValue converts entered text through cDimmingSpeedConverter, or takes a byte
 * as it is, and writes the result to all non-null entries. Nothing is stored between calls.
 */
using System;
using System.Collections.Generic;
using SupportLibrary.Reflection;

namespace ProbitBench.SimulatorFramework
{
    #region cPropertyGridByteFadeTimeObject

    class cPropertyGridByteFadeTimeObject
    {
        #region Construction

        /// <summary>
        /// Private constructor; use the static methods.
        /// </summary>
        private cPropertyGridByteFadeTimeObject() { }
        #endregion

        #region Private Methods

        // Compare objects
        private static bool IsEqual(Object a, Object b)
        {
            // Compared as nullable bytes, so two nulls match and null never matches a number.
            if (((Byte?)a) == ((Byte?)b))
                return true;
            return false;
        }

        // Byte to string
        private static String GetValueString(Object v)
        {
            // Only non-null values arrive from GetString. A boxed byte is rendered in fade-time
            // mode by ConvertToValue and then turned to text; other types give "n.a.".
            if (v.GetType() == typeof(Byte?))
            {
                if (v == null)
                    return "n.a.";
                else
                    return PelvoLia.DataGridView.cDataGridCell.ConvertToValue(v, PelvoLia.DataGridView.eConvertToValue.CONVERT_BYTE_TO_FADE_TIME).ToString();
            }
            else if (v.GetType() == typeof(Byte))
                return PelvoLia.DataGridView.cDataGridCell.ConvertToValue(((Byte)v), PelvoLia.DataGridView.eConvertToValue.CONVERT_BYTE_TO_FADE_TIME).ToString();
            else
                return "n.a.";
        }

        // String to byte
        private static Object GetValueObject(Object v)
        {
            // Expects a non-null v. Text is handed to cDimmingSpeedConverter.GetItem and whatever
            // it returns is used as the new value, unless it is null. A byte passes through, and
            // other types give null.
            if (v.GetType() == typeof(String))
                return SupportLibrary.PropertyGrid.cPropertyGrid.cDimmingSpeedConverter.GetItem((String)v);
            else if (v.GetType() == typeof(Byte?))
                return (Byte?)(Byte?)v;
            else if (v.GetType() == typeof(Byte))
                return (Byte?)(Byte)v;
            else
                return null;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Yields the rendered common value, "..." when entries differ, or "-" when the list is
        /// null or empty or the common value is null.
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
            // Cleared here, so only this call's comparison decides it.
            multiple_values = false;

            if (gear_access_list != null && gear_access_list.Count > 0)
            {
                object result = null;
                // The reference comes from the first entry. When that entry is null, null becomes
                // the reference and any later number is a difference.
                if (gear_access_list[0] != null)
                    result = GetProperty(property_name, gear_access_list[0]);

                // Example: 10, 10, 10 runs through every entry and returns 10; 10, 12 stops at the
                // second entry with the flag set.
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
        /// A null list or a null conversion result means nothing is written.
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
            // A null entry reads as null instead of being passed to reflection.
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
