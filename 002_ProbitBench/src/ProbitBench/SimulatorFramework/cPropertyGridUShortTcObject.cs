/*
 * Shows and edits one ushort property shared by a list of gear access objects, displayed through
 * cDataGridCell's ConvertToValue in its colour temperature mode. GetString relies on GetValue to
 * find the one value the non-null objects share, then formats it, or gives "..." when they differ
 * and "-" when there is none. SetValue accepts plain digits or a ushort and writes the result by
 * reflection into every non-null object.
 */
using System;
using System.Collections.Generic;
using PelvoLia.DataGridView;
using static PelvoLia.DataGridView.cDataGridCell;

namespace ProbitBench.SimulatorFramework
{
    internal class cPropertyGridUShortTcObject
    {
        /// <summary>
        /// Private constructor; the class is only used through its static members.
        /// </summary>
        private cPropertyGridUShortTcObject() { }

        private static bool IsEqual(object a, object b)
        {
            int? c = (ushort?)a;
            int? e = (ushort?)b;
            if (c == e)
                return true;
            return false;
        }

        /// <summary>
        /// Only ushort values are formatted, through the colour temperature mode; anything else
        /// shows "n.a.".
        /// </summary>
        private static string GetValueString(object v)
        {
            if (v.GetType() == typeof(ushort?))
            {
                if (v == null)
                    return "n.a.";
                return ConvertToValue(v, eConvertToValue.CONVERT_TO_COLOUR_TEMPERATURE).ToString();
            }
            else if (v.GetType() == typeof(ushort))
                return ConvertToValue(v, eConvertToValue.CONVERT_TO_COLOUR_TEMPERATURE).ToString();

            return "n.a.";
        }

        /// <summary>
        /// Input text must be bare decimal digits in the ushort range, such as "6500"; text that
        /// Convert.ToUInt16 rejects becomes null.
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
        /// The scan stops at the first differing object, so no later object is read once a mismatch
        /// is found.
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
        /// A null from the conversion ends the call early, leaving every object unchanged.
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

        /// <summary>
        /// Reads the property by name through the reflection helper; a null object yields null.
        /// </summary>
        private static object GetProperty(string property_name, cGearPropertyAccessClass gf)
        {
            if (gf != null)
                return SupportLibrary.Reflection.cReflection.GetProperty(property_name, gf);

            return null;
        }

        /// <summary>
        /// Writes the value by name into one object; null objects are passed over.
        /// </summary>
        private static void SetProperty(object value, string property_name, cGearPropertyAccessClass gf)
        {
            if (gf != null)
                SupportLibrary.Reflection.cReflection.SetProperty(property_name, value, gf);
        }


    }
}
