/*
 * Shows and edits one ushort property shared by a list of gear access objects as a time, using
 * cDataGridCell's ConvertToValue in its seconds mode. GetValue reads the property by reflection
 * from each object and yields it only when every non-null object matches the first object's value.
 * GetString formats that value, or gives "..." or "-". SetValue cleans and parses typed text and
 * writes the result into every non-null object.
 */
using System;
using System.Collections.Generic;
using PelvoLia.DataGridView;
using static PelvoLia.DataGridView.cDataGridCell;

namespace ProbitBench.SimulatorFramework
{
    internal class cPropertyGridUShortTimeSecondsObject
    {
        /// <summary>
        /// All members are static; the private constructor blocks instances.
        /// </summary>
        private cPropertyGridUShortTimeSecondsObject() { }

        /// <summary>
        /// Values are unboxed as nullable ushort, so a boxed ushort or null is expected on both
        /// sides.
        /// </summary>
        private static bool IsEqual(object a, object b)
        {
            int? c = (ushort?)a;
            int? e = (ushort?)b;
            if (c == e)
                return true;
            return false;
        }

        /// <summary>
        /// Only ushort values reach the seconds formatting; other types show "n.a.".
        /// </summary>
        private static string GetValueString(object v)
        {
            if (v.GetType() == typeof(ushort?))
            {
                if (v == null)
                    return "n.a.";
                return ConvertToValue(v, eConvertToValue.CONVERT_TO_SECONDS).ToString();
            }
            else if (v.GetType() == typeof(ushort))
                return ConvertToValue(v, eConvertToValue.CONVERT_TO_SECONDS).ToString();

            return "n.a.";
        }

        private static object GetValueObject(object v)
        {
            if (v.GetType() == typeof(string))
            {
                ushort? tmp = null;
                try
                {
                    // All spaces and every letter s are removed before parsing, so "12 s" becomes
                    // "12" and then 12; other letters, or a number over 65535, make the parse
                    // fail.
                    tmp = Convert.ToUInt16(((string)v).Replace(" ", "").Replace("s",""));
                }
                catch
                {
                    tmp = null;
                }
                return tmp;
            }
            else if (v.GetType() == typeof(ushort?))
                return (ushort?)v;
            else if (v.GetType() == typeof(ushort))
                return (ushort?)v;

            return null;
        }

        /// <summary>
        /// A null or empty list, or a value shared as null, gives "-"; differing values give "...".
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

        /// <summary>
        /// Returns the first object's value when each later non-null object matches it, so 30, 30,
        /// 30 gives 30, while 30, 45 gives null with the flag set.
        /// </summary>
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

        /// <summary>
        /// Conversion runs once, so every non-null object gets the same value or, on bad input,
        /// none does.
        /// </summary>
        public static void SetValue(object v, string property_name, List<cGearPropertyAccessClass> gear_access_list)
        {
            if (gear_access_list != null)
            {
                object v2 = GetValueObject(v);

                if (v2 == null)
                    return;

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
