/*
 * Shows and edits one byte property as DT mode text across a list of gear access objects, using
 * cGearDTModusConverter in both directions. GetValue reads the property by reflection from every
 * non-null entry and returns it only when all entries agree. GetString converts that byte to
 * display text. SetValue converts text, or takes a byte directly, and writes the result to each
 * non-null entry. The members are static and stateless.
 */
using System;
using System.Collections.Generic;
using SupportLibrary.Reflection;

namespace ProbitBench.SimulatorFramework
{
    #region cPropertyGridByteGearDTModusObject

    class cPropertyGridByteGearDTModusObject
    {
        #region Construction

        /// <summary>
        /// Private constructor; the class is used only through its static members.
        /// </summary>
        private cPropertyGridByteGearDTModusObject() { }
        #endregion

        #region Private Methods

        // Compare objects
        private static bool IsEqual(Object a, Object b)
        {
            // Nullable byte comparison, in which null matches only null.
            if (((Byte?)a) == ((Byte?)b))
                return true;
            return false;
        }

        // Byte to string
        private static String GetValueString(Object v)
        {
            // GetString passes only non-null values. A boxed byte becomes display text through
            // cGearDTModusConverter.GetItem, and other types give "n.a.".
            if (v.GetType() == typeof(Byte?))
            {
                if (v == null)
                    return "n.a.";
                else
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cGearDTModusConverter.GetItem(((Byte)v));
            }
            else if (v.GetType() == typeof(Byte))
                return SupportLibrary.PropertyGrid.cPropertyGrid.cGearDTModusConverter.GetItem(((Byte)v));
            else
                return "n.a.";
        }

        // String to byte
        private static Object GetValueObject(Object v)
        {
            // Expects a non-null v. Text is mapped back by cGearDTModusConverter.GetItem and the
            // result is used unchanged, so SetValue writes it unless it is null. A byte passes
            // through, and other types give null.
            if (v.GetType() == typeof(String))
                return SupportLibrary.PropertyGrid.cPropertyGrid.cGearDTModusConverter.GetItem((String)v);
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
        /// Shows the converted shared value, "..." for differing entries, or "-" for a null or
        /// empty list or a shared null.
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
            // Reset on entry and set only when a difference turns up.
            multiple_values = false;

            if (gear_access_list != null && gear_access_list.Count > 0)
            {
                object result = null;
                // The first entry defines the reference value. If it is null, null is the
                // reference, so any later numeric value differs.
                if (gear_access_list[0] != null)
                    result = GetProperty(property_name, gear_access_list[0]);

                // Returns null with the flag set at the first differing entry. Example: 0, 1 stops
                // at the second entry.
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
        /// No entry changes when the list is null or the converted value is null.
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
            // Null entries read as null and never reach reflection.
            if (gf != null)
                return cReflection.GetProperty(property_name, gf);
            return null;
        }

        private static void SetProperty(Object value, string property_name, ProbitBench.SimulatorFramework.cGearPropertyAccessClass gf)
        {
            // Null entries are not written.
            if (gf != null)
                cReflection.SetProperty(property_name, value, gf);
        }
        #endregion
    }

    #endregion
}
