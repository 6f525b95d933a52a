/*
 * Shows and edits one byte property held by every object in a list of gear access objects, naming
 * each byte through the property grid's assigned colour converter. GetString asks GetValue for the
 * single value the objects share, then names it. SetValue turns a name or a byte into a nullable
 * byte once and writes it into every non-null object. Both read and write the property by
 * reflection, by its name.
 */
using System.Collections.Generic;

namespace ProbitBench.SimulatorFramework
{
    internal class cPropertyGridByteAssignedColourObject
    {
        /// <summary>
        /// Only static members, so the private constructor keeps the class from being created.
        /// </summary>
        private cPropertyGridByteAssignedColourObject() { }

        /// <summary>
        /// Both values are expected to be boxed bytes or null; two nulls count as equal.
        /// </summary>
        private static bool IsEqual(object a, object b)
        {
            int? c = (byte?)a;
            int? e = (byte?)b;
            if (c == e)
                return true;
            return false;
        }

        private static string GetValueString(object v)
        {
            if (v.GetType() == typeof(byte?))
            {
                if (v == null)
                    return "n.a.";
                return SupportLibrary.PropertyGrid.cPropertyGrid.cAssignedColourConverter.GetItem((byte)v);
            }
            else if (v.GetType() == typeof(byte))
                return SupportLibrary.PropertyGrid.cPropertyGrid.cAssignedColourConverter.GetItem((byte)v);

            return "n.a.";
        }

        /// <summary>
        /// A name is looked up in the converter and a byte passes through; other types give null,
        /// which makes SetValue write nothing.
        /// </summary>
        private static object GetValueObject(object v)
        {
            if (v.GetType() == typeof(string))
                return SupportLibrary.PropertyGrid.cPropertyGrid.cAssignedColourConverter.GetItem((string)v);
            else if (v.GetType() == typeof(byte?))
                return (byte?)v;
            else if (v.GetType() == typeof(byte))
                return (byte?)v;

            return null;
        }

        /// <summary>
        /// One shared value gives its name, differing values give "...", and a null or empty list
        /// or a shared null gives "-".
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
        /// The first object's value is the reference, and each non-null object, the first included,
        /// is compared to it; values 4, 4, 7 stop at the third object and return null with the flag
        /// set. A null first object leaves the reference null, so any later non-null value counts
        /// as a mismatch.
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
