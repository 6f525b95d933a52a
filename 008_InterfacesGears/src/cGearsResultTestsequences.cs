/*
 * Holds the outcome of reading gear variables: a list of cGearData entries plus a valid flag that
 * every reader checks first. The constructor and Init reset it to an empty, invalid state.
 * GetValues flattens the entries into plain values through GetSimpleValue. Compare and both Equals
 * overloads check the entries against expected aGearDataValue objects, each converted with
 * cGearData.CreateFromVariable. While valid is false, GetValues yields null, Compare yields -3 and
 * both Equals yield false, whatever data holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProbitConstants.Probit.Defines;
using ProbitConstants.Probit.GearsDefines;

namespace InterfacesGears
{
    public class cGearsResultTestsequences
    {
        /// <summary>
        /// Each entry's m_values holds one value for a single variable or several for a field;
        /// Equals(List) pairs entries with expected values by index.
        /// </summary>
        public List<cGearData> data;
        /// <summary>
        /// Set false by Init, so data is ignored by every reader here until something sets this to
        /// true.
        /// </summary>
        public bool valid;

        #region constructor
        public cGearsResultTestsequences()
        {
            Init();
        }
        #endregion

        #region init empty
        public void Init()
        {
            valid = false;

            // Reuses an existing list instead of replacing it, so any other holder of the same
            // list reference also sees it emptied; TrimExcess drops the spare capacity.
            if (data != null)
            {
                data.Clear();
                data.TrimExcess();
            }
            else data = new List<cGearData>();
        }
        #endregion

        #region helper functions
        /// <summary>
        /// Turns one typed value into a boxed primitive, or into an object[] for the two colour
        /// types. Matching uses exact GetType() equality, so a subclass of a listed type returns
        /// null. An unlisted type or a value whose valid flag is false also returns null.
        /// </summary>
        private object GetSimpleValue(aProbitDataType value)
        {
            if (value.valid)
            {
                //bool ou char
                if (value.GetType() == typeof(cBool)) return ((cBool)value).m_value;
                if (value.GetType() == typeof(cUChar)) return ((cUChar)value).m_value;
                if (value.GetType() == typeof(cUShort)) return ((cUShort)value).m_value;
                if (value.GetType() == typeof(cULong)) return ((cULong)value).m_value;
                if (value.GetType() == typeof(cULongLong)) return ((cULongLong)value).m_value;
                if (value.GetType() == typeof(cVoltage)) return ((cVoltage)value).Voltage;
                if (value.GetType() == typeof(cTVoltage)) return ((cTVoltage)value).Voltage;
                if (value.GetType() == typeof(cCurrent)) return ((cCurrent)value).Current;
                if (value.GetType() == typeof(cColourInfo))
                {
                    cColourInfo v = (cColourInfo)value;
                    // Fixed layout read by position: 0 is the type as a byte, 1 the control field,
                    // 2 to 7 the six m_v entries.
                    object[] vo = new object[8];
                    vo[0] = (byte)v.m_type;
                    vo[1] = v.m_control;
                    vo[2] = v.m_v[0];
                    vo[3] = v.m_v[1];
                    vo[4] = v.m_v[2];
                    vo[5] = v.m_v[3];
                    vo[6] = v.m_v[4];
                    vo[7] = v.m_v[5];
                    return vo;
                }
                if (value.GetType() == typeof(cExtendedColourInfo))
                {
                    cExtendedColourInfo v = (cExtendedColourInfo)value;
                    // Fixed layout of 17 slots: 0 type as byte, 1 to 3 x, y and tc, 4 to 9 the six
                    // m_p entries, 10 the rgbwaf control, 11 to 16 the six m_rgbwaf entries.
                    object[] vo = new object[17];
                    vo[0] = (byte)v.m_type;
                    vo[1] = v.m_x;
                    vo[2] = v.m_y;
                    vo[3] = v.m_tc;
                    vo[4] = v.m_p[0];
                    vo[5] = v.m_p[1];
                    vo[6] = v.m_p[2];
                    vo[7] = v.m_p[3];
                    vo[8] = v.m_p[4];
                    vo[9] = v.m_p[5];
                    vo[10] = v.m_control_rgbwaf;
                    vo[11] = v.m_rgbwaf[0];
                    vo[12] = v.m_rgbwaf[1];
                    vo[13] = v.m_rgbwaf[2];
                    vo[14] = v.m_rgbwaf[3];
                    vo[15] = v.m_rgbwaf[4];
                    vo[16] = v.m_rgbwaf[5];
                    return vo;
                }
                return null;
            }
            else return null;
        }
        #endregion

        #region data
        //array of data:
        //null                          -> data was not readable
        //data                          -> data form SequencesControlOutdoor
        //data with 1 element           -> cView or variable
        //data with multiple elements   -> cField
        public object[] GetValues()
        {
            // Stays null when the result is invalid or data is null or empty, so an empty valid
            // result looks the same as an unreadable one.
            object[] ret_val = null;
            if (valid)
            {
                if ((data != null) && (data.Count > 0))
                {
                    ret_val = new object[data.Count];
                    for (int i = 0; i < data.Count; i++)
                    {
                        if (data[i] != null)
                        {
                            if (data[i].m_values != null)
                            {
                                if (data[i].m_values.Count == 0) ret_val[i] = null;
                                else if (data[i].m_values.Count == 1)
                                {
                                    // A single value is unwrapped into its slot, but a single
                                    // colour value still yields an object[], the same shape as a
                                    // multi-value field.
                                    if (data[i].m_values[0] != null)
                                        ret_val[i] = GetSimpleValue(data[i].m_values[0]);
                                    else ret_val[i] = null;
                                }
                                else
                                {
                                    // Example: an entry with three values gives a nested object[3]
                                    // in slot i, with null for each null, invalid or unlisted
                                    // value.
                                    object[] field = new object[data[i].m_values.Count];
                                    for (int j = 0; j < data[i].m_values.Count; j++)
                                        field[j] = (data[i].m_values[j] != null) ? GetSimpleValue(data[i].m_values[j]) : null;
                                    ret_val[i] = field;
                                }
                            }
                            else ret_val[i] = null;
                        }
                        else ret_val[i] = null;
                    }
                }
            }
            return ret_val;
        }

        public int Compare(aGearDataValue v)
        {
            // -3 when invalid or when data does not hold exactly one entry; otherwise whatever
            // cGearData.Compare yields for that entry against v.
            int ret_val = -3;
            if (valid)
            {
                if ((data != null) && (data.Count == 1)) ret_val = data[0].Compare(cGearData.CreateFromVariable(v));
            }
            return ret_val;
        }
        public bool Equals(aGearDataValue v)
        {
            bool ret_val = false;

            if (valid)
            {
                if ((data != null) && (data.Count == 1))
                {
                    // Only a Compare result of exactly 0 keeps this true; any other code, -3
                    // included, counts as unequal.
                    ret_val = true; //assume that the two objects are equal

                    if (data[0].Compare(cGearData.CreateFromVariable(v)) != 0) ret_val = false;
                }
            }
            return ret_val;
        }
        public bool Equals(List<aGearDataValue> v_list)
        {
            bool ret_val = false;

            if (valid)
            {
                if ((data != null) && (v_list != null))
                {
                    // With both lists empty and valid set, the loop never runs and the result is
                    // true.
                    if (data.Count == v_list.Count)
                    {
                        ret_val = true; //assume that the two objects are equal

                        for (int i = 0; i < data.Count; ++i)
                        {
                            if (data[i].Compare(cGearData.CreateFromVariable(v_list[i])) != 0)
                            {
                                ret_val = false; //objects are not equal
                                // Later pairs are not compared once one differs.
                                break;
                            }
                        }
                    }
                }
            }
            return ret_val;
        }
        #endregion

    }
}
