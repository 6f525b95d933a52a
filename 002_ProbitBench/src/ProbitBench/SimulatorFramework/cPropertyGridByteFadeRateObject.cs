/*
 * Shows and edits one byte property as a fade-rate display across a list of gear access objects.
 * GetValue reads the named property by reflection from each non-null entry and returns a value
 * only when all entries agree. GetString renders that value through cDataGridCell.ConvertToValue
 * in fade-rate mode. SetValue maps entered text back through cDimmingRateConverter, or takes a
 * byte directly, and writes the result to every non-null entry. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using SupportLibrary.Reflection;

namespace ProbitBench.SimulatorFramework
{
    #region cPropertyGridByteFadeRateObject

    class cPropertyGridByteFadeRateObject
    {
        #region Construction

        /// <summary>
        /// Private constructor; the class offers only static methods.
        /// </summary>
        private cPropertyGridByteFadeRateObject() { }
        #endregion

        #region Private Methods

        // Compare objects
        private static bool IsEqual(Object a, Object b)
        {
            // Nullable byte comparison: null equals only null, and numbers compare by value.
            if (((Byte?)a) == ((Byte?)b))
                return true;
            return false;
        }

        // Byte to string
        private static String GetValueString(Object v)
        {
            // GetString calls this only with a non-null value. A boxed byte is rendered by
            // ConvertToValue in fade-rate mode and turned to text; other types give "n.a.".
            if (v.GetType() == typeof(Byte?))
            {
                if (v == null)
                    return "n.a.";
                else
                    return PelvoLia.DataGridView.cDataGridCell.ConvertToValue(v, PelvoLia.DataGridView.eConvertToValue.CONVERT_BYTE_TO_FADE_RATE).ToString();
            }
            else if (v.GetType() == typeof(Byte))
                return PelvoLia.DataGridView.cDataGridCell.ConvertToValue(((Byte)v), PelvoLia.DataGridView.eConvertToValue.CONVERT_BYTE_TO_FADE_RATE).ToString();
            else
                return "n.a.";
        }

        // String to byte
        private static Object GetValueObject(Object v)
        {
            // Expects a non-null v. Text goes to cDimmingRateConverter.GetItem and its result is
            // returned as is, so SetValue writes it unless it is null. A byte passes through, and
            // any other type gives null.
            if (v.GetType() == typeof(String))
                return SupportLibrary.PropertyGrid.cPropertyGrid.cDimmingRateConverter.GetItem((String)v);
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
        /// Returns the rendered shared value, "..." on disagreement, or "-" for a null or empty
        /// list or a shared null.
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
            // Starts false and becomes true only on a mismatch found below.
            multiple_values = false;

            if (gear_access_list != null && gear_access_list.Count > 0)
            {
                object result = null;
                // The first entry supplies the reference. A null first entry means the reference
                // is null, so any later numeric value is a mismatch.
                if (gear_access_list[0] != null)
                    result = GetProperty(property_name, gear_access_list[0]);

                // Stops at the first differing entry. Example: 3, 3, 7 returns null with the flag
                // set, and GetString shows "...".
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
        /// Writes to no entry if the list is null or the conversion gives null.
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
            // Null entries yield null without reaching reflection.
            if (gf != null)
                return cReflection.GetProperty(property_name, gf);
            return null;
        }

        private static void SetProperty(Object value, string property_name, ProbitBench.SimulatorFramework.cGearPropertyAccessClass gf)
        {
            // Null entries are left out of the write.
            if (gf != null)
                cReflection.SetProperty(property_name, value, gf);
        }
        #endregion
    }

    #endregion
}
