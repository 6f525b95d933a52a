/*
 * Shows and edits one plain byte property across a list of gear access objects. GetValue reads the
 * property by reflection from every non-null entry and returns it only when all entries agree, and
 * GetString prints it as a decimal number. SetValue parses entered text or takes a byte and writes
 * it to each non-null entry. All members are static and stateless.
 */
using System;
using System.Collections.Generic;
using SupportLibrary.Reflection;

namespace ProbitBench.SimulatorFramework
{
    #region cPropertyGridByteObject

    class cPropertyGridByteObject
    {
        #region Construction

        /// <summary>
        /// Private constructor; the class exposes only static methods.
        /// </summary>
        private cPropertyGridByteObject() { }
        #endregion

        #region Private Methods

        // Compare objects
        private static bool IsEqual(Object a, Object b)
        {
            // Compared as nullable bytes, so null equals only null.
            if (((Byte?)a) == ((Byte?)b))
                return true;
            return false;
        }

        // Byte to string
        private static String GetValueString(Object v)
        {
            // Reached only with non-null values from GetString. A boxed byte prints as a decimal,
            // for example 42 as "42"; other types give "n.a.".
            if (v.GetType() == typeof(Byte?))
            {
                if (v == null)
                    return "n.a.";
                else
                    return ((Byte)v).ToString();
            }
            else if (v.GetType() == typeof(Byte))
                return ((Byte)v).ToString();
            else
                return "n.a.";
        }

        // String to byte
        private static Object GetValueObject(Object v)
        {
            // Expects a non-null v. Text is parsed by Convert.ToByte as a decimal number in the
            // range 0 to 255.
            if (v.GetType() == typeof(String))
            {
                try
                {
                    // Example: "200" gives 200. "300" throws OverflowException and "x" throws
                    // FormatException, and both are caught below.
                    return (Byte?)Convert.ToByte((String)v);
                }
                catch
                {
                    // The boxed null makes SetValue skip the write.
                    return (Byte?)null;
                }
            }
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
        /// Returns the shared number as text, "..." if entries disagree, or "-" for a null or empty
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
            // Reset so it reflects only this call's comparison.
            multiple_values = false;

            if (gear_access_list != null && gear_access_list.Count > 0)
            {
                object result = null;
                // The reference comes from the first entry. A null first entry makes the reference
                // null, so any later number is a mismatch.
                if (gear_access_list[0] != null)
                    result = GetProperty(property_name, gear_access_list[0]);

                // Returns at the first entry that differs. Example: 1, 1, 2 stops at the third
                // entry with the flag set.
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
        /// Writes nothing when the list is null or the text does not parse.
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
            // Null entries read as null without touching reflection.
            if (gf != null)
                return cReflection.GetProperty(property_name, gf);
            return null;
        }

        private static void SetProperty(Object value, string property_name, ProbitBench.SimulatorFramework.cGearPropertyAccessClass gf)
        {
            // Null entries are skipped.
            if (gf != null)
                cReflection.SetProperty(property_name, value, gf);
        }
        #endregion
    }

    #endregion
}
