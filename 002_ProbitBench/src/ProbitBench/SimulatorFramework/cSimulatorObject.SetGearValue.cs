/*
 * Writes values decoded from typed data objects into the nullable fields of a simulated gear. Each
 * write reports whether the field actually changed. Each SetGearValue overload accepts only one
 * wrapper type and leaves the field alone for any other type. An invalid wrapper clears the field
 * to null, and the method returns true only when the stored value differs afterwards. That lets
 * callers chain many writes with |= into one change flag. RoundLevelTo8bit and
 * SetGearValueRoundTo8Bit narrow a 16-bit level to a byte before storing it.
 */
using System;
using ProbitConstants.Probit.GearsDefines;

using ProbitConstants.Probit.Defines;

namespace ProbitBench.SimulatorFramework
{
    internal partial class cSimulatorObject
    {
        /// <summary>
        /// A null or differently typed wrapper fails the is test, so the field is left untouched
        /// and false is returned. The same holds for every overload below.
        /// </summary>
        public bool SetGearValue(ref bool? gear_value, aProbitDataType gear_data_value)
        {
            if (gear_data_value is cBool)
            {
                bool? value_to_set = null;

                // A wrapper marked invalid yields null, so an invalid reading clears the field
                // instead of keeping the old value.
                if(gear_data_value.valid == true)
                {
                    value_to_set = ((cBool)(gear_data_value)).m_value;
                }

                // Lifted nullable comparison: null equals null, and null differs from any value.
                // Repeating the same write therefore returns false.
                if (gear_value != value_to_set)
                {
                    gear_value = value_to_set;
                    return true;
                }
            }
            return false;
        }

        public bool SetGearValue(ref byte? gear_value, aProbitDataType gear_data_value)
        {
            if (gear_data_value is cUChar)
            {
                byte? value_to_set = null;

                if (gear_data_value.valid == true)
                {
                    value_to_set = ((cUChar)(gear_data_value)).m_value;
                }

                if (gear_value != value_to_set)
                {
                    gear_value = value_to_set;
                    return true;
                }
            }
            return false;
        }

        public bool SetGearValue(ref ushort? gear_value, aProbitDataType gear_data_value)
        {
            if (gear_data_value is cUShort)
            {
                ushort? value_to_set = null;

                if (gear_data_value.valid == true)
                {
                    value_to_set = ((cUShort)(gear_data_value)).m_value;
                }

                if (gear_value != value_to_set)
                {
                    gear_value = value_to_set;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Note the pairing used here: a cULong fills a uint field, and further down a cULongLong
        /// fills a ulong field.
        /// </summary>
        public bool SetGearValue(ref uint? gear_value, aProbitDataType gear_data_value)
        {
            if (gear_data_value is cULong)
            {
                uint? value_to_set = null;

                if (gear_data_value.valid == true)
                {
                    value_to_set = ((cULong)(gear_data_value)).m_value;
                }

                if (gear_value != value_to_set)
                {
                    gear_value = value_to_set;
                    return true;
                }
            }
            return false;
        }

        public bool SetGearValue(ref ulong? gear_value, aProbitDataType gear_data_value)
        {
            if (gear_data_value is cULongLong)
            {
                ulong? value_to_set = null;

                if (gear_data_value.valid == true)
                {
                    value_to_set = ((cULongLong)(gear_data_value)).m_value;
                }

                if (gear_value != value_to_set)
                {
                    gear_value = value_to_set;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The colour overloads do not consult the valid flag. Instead, SetColour builds
        /// colour_to_set starting from a null reference, and IsEqual decides whether gear_value
        /// needs writing.
        /// </summary>
        public bool SetGearValue(ref cExtendedColourInfo gear_value, aProbitDataType gear_data_value)
        {
            if (gear_data_value is cExtendedColourInfo)
            {
                cExtendedColourInfo colour_to_set = null;
                cExtendedColourInfo.SetColour(ref colour_to_set, (cExtendedColourInfo)gear_data_value);

                if (cExtendedColourInfo.IsEqual(gear_value, colour_to_set) == false)
                {
                    cExtendedColourInfo.SetColour(ref gear_value, colour_to_set);
                    return true;
                }
            }
            return false;
        }

        public bool SetGearValue(ref cColourInfo gear_value, aProbitDataType gear_data_value)
        {
            if (gear_data_value is cColourInfo)
            {
                cColourInfo colour_to_set = null;
                cColourInfo.SetColour(ref colour_to_set, (cColourInfo)gear_data_value);

                if (cColourInfo.IsEqual(gear_value, colour_to_set) == false)
                {
                    cColourInfo.SetColour(ref gear_value, colour_to_set);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Converts a 16-bit level to 8 bits by rounding to the nearest multiple of 256. For
        /// example, 0x7F7F gives (32639+128)&gt;&gt;8 = 127, and 0x7F80 gives (32640+128)&gt;&gt;8
        /// = 128.
        /// </summary>
        public static byte RoundLevelTo8bit(ushort value)
        {
            int value_32 = Convert.ToInt32(value);
            value_32 = value_32 + 128; // round half up before dropping the low byte
            value_32 = value_32 >> 8;

            // The top inputs overflow the byte range: 0xFF80 gives (65408+128)>>8 = 256. So every
            // input from 0xFF80 up is clamped to 255.
            if(value_32 > 0xFF)
            {
                return 0xFF;
            }
            else if(value_32 < 0)
            {
                return 0x00;
            }
            return Convert.ToByte(value_32);
        }

        public bool SetGearValueRoundTo8Bit(ref byte? gear_value, aProbitDataType gear_data_value)
        {
            // Unlike the overloads above, this uses an exact type test. An instance of a class
            // derived from cUShort is rejected and leaves the field unchanged.
            if (gear_data_value != null && gear_data_value.GetType() == typeof(cUShort))
            {
                byte? value_to_set = null;

                if (gear_data_value.valid == true)
                {
                    value_to_set = RoundLevelTo8bit(((cUShort)(gear_data_value)).m_value);
                }

                if (gear_value != value_to_set)
                {
                    gear_value = value_to_set;
                    return true;
                }
            }
            return false;
        }
    }
}
