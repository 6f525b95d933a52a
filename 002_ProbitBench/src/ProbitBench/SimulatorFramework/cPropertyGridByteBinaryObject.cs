/*
 * Shows and edits one byte property in a binary display form across a list of gear access objects.
 * GetValue reads the property by reflection from every non-null entry and returns it only when all
 * entries agree. GetString then renders it through cDataGridCell.ConvertToValue with the
 * byte-to-binary mode. SetValue turns entered text or a byte back into a nullable byte and writes
 * it to each non-null entry. The class is static in use and holds no state.
 */
using System;
using System.Collections.Generic;
using SupportLibrary.Reflection;

namespace ProbitBench.SimulatorFramework
{
    #region cPropertyGridByteBinaryObject

    class cPropertyGridByteBinaryObject
    {
        #region Construction

        /// <summary>
        /// Private constructor; only the static members are meant to be used.
        /// </summary>
        private cPropertyGridByteBinaryObject() { }
        #endregion

        #region Private Methods

        // Compare objects
        private static bool IsEqual(Object a, Object b)
        {
            // Unboxed as nullable byte, so two nulls count as equal and a null never equals a
            // number.
            if (((Byte?)a) == ((Byte?)b))
                return true;
            return false;
        }

        // Byte to binary string
        private static String GetValueString(Object v)
        {
            // GetString calls this only with a non-null value. A boxed byte is rendered by
            // ConvertToValue in binary mode and then turned to text; any other type gives "n.a.".
            if (v.GetType() == typeof(Byte?))
            {
                if (v == null)
                    return "n.a.";
                else
                    return PelvoLia.DataGridView.cDataGridCell.ConvertToValue(v, PelvoLia.DataGridView.eConvertToValue.CONVERT_BYTE_TO_BINARY).ToString();
            }
            else if (v.GetType() == typeof(Byte))
                return PelvoLia.DataGridView.cDataGridCell.ConvertToValue(((Byte)v), PelvoLia.DataGridView.eConvertToValue.CONVERT_BYTE_TO_BINARY).ToString();
            else
                return "n.a.";
        }

        // String to byte
        private static Object GetValueObject(Object v)
        {
            // Expects a non-null v. Text is parsed by Convert.ToByte as a decimal number from 0 to
            // 255.
            if (v.GetType() == typeof(String))
            {
                try
                {
                    // Example: "12" gives 12. "256" and "-1" throw OverflowException and "abc"
                    // throws FormatException, and all of these are caught below.
                    return (Byte?)Convert.ToByte((String)v);
                }
                catch
                {
                    // The boxed null stops SetValue from writing anything.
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
        /// Gives the rendered common value, "..." if entries disagree, and "-" if the list is null
        /// or empty or the common value is null.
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
            // Always reset first, so it reports only differences found in this call.
            multiple_values = false;

            if (gear_access_list != null && gear_access_list.Count > 0)
            {
                object result = null;
                // A null first entry makes null the reference value. A later entry holding a
                // number then counts as a difference.
                if (gear_access_list[0] != null)
                    result = GetProperty(property_name, gear_access_list[0]);

                // The first entry is checked again here and trivially matches. The first mismatch
                // sets the flag and returns null at once.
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
        /// No entry is changed when the list is null or the input fails to convert.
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
            // Null entries give null and are never passed to reflection.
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
