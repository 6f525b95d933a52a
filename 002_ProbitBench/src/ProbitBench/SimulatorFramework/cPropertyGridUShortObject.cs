/*
 * Shows and edits one ushort property that a list of gear access objects share, as plain decimal
 * text. GetValue reads the property by reflection from each object and reports it only when every
 * non-null object matches the first object's value. GetString turns the result into text, "..." or
 * "-". SetValue converts its input once and writes it into every non-null object.
 */
using System;
using System.Collections.Generic;

namespace ProbitBench.SimulatorFramework
{
    internal class cPropertyGridUShortObject
    {
        private cPropertyGridUShortObject() { }

        /// <summary>
        /// Both sides are unboxed as nullable ushort and widened to nullable int for the compare,
        /// so each value is expected to be a boxed ushort or null.
        /// </summary>
        private static bool IsEqual(object a, object b)
        {
            int? c = (ushort?)a;
            int? e = (ushort?)b;
            if (c == e)
                return true;
            return false;
        }

        private static string GetValueString(object v)
        {
            if (v.GetType() == typeof(ushort?))
            {
                if (v == null)
                    return "n.a.";
                return ((ushort)v).ToString();
            }
            else if (v.GetType() == typeof(ushort))
                return ((ushort)v).ToString();

            return "n.a.";
        }

        /// <summary>
        /// Text is parsed with Convert.ToUInt16, so only 0 to 65535 fits; "65535" gives 65535,
        /// while "-1" or "70000" fails, becomes null and writes nothing.
        /// </summary>
        private static object GetValueObject(object v)
        {
            if (v.GetType() == typeof(string))
            {
                ushort? tmp = null;
                try
                {
                    tmp = Convert.ToUInt16((string)v);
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
        /// Example: objects holding 80 and 80 give "80", 80 and 90 give "...", and an empty list
        /// gives "-".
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
        /// The flag is reset on entry, so an earlier value held by the caller never leaks into the
        /// result.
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
        /// Conversion happens once, before any object is written, so bad input leaves all objects
        /// unchanged.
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

        /// <summary>
        /// A null object in the list is passed over without error.
        /// </summary>
        private static void SetProperty(object value, string property_name, cGearPropertyAccessClass gf)
        {
            if (gf != null)
                SupportLibrary.Reflection.cReflection.SetProperty(property_name, value, gf);
        }
    }
}
