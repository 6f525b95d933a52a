/*
 * Models a set of simulated lighting gears together with flags for the device types, function
 * blocks and gear features the set supports. The internal constructor builds the numbered gears
 * and a shared memory store, and each gear is given a reference back to this world. GetCopy
 * produces an independent world with its own gears and memory store. Merge writes into one world
 * the values another world actually holds, walking the gear objects field by field through
 * reflection. GetGear finds a gear by its number, and GetName turns a number into a letter label.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ProbitConstants.Probit.GearsDefines;

namespace ProbitBench.SimulatorFramework
{
    public class cDALIWorld
    {
        #region Public_Properties

        /// <summary>
        /// The constructor fills this list in order, so in a freshly built world a gear's number
        /// matches its position: position 0 holds number 0, named "Gear 1".
        /// </summary>
        public List<cGear> m_gear_list = new List<cGear>();
        /// <summary>
        /// Position k of this array is read by the DT20(k+1)Supported property, so position 0
        /// answers DT201Supported and position 10 answers DT211Supported.
        /// </summary>
        public bool[] m_supported_device_types;
        public bool[] m_supported_function_blocks;
        /// <summary>
        /// Only position 0 is read in this class, by DummyResponseFeatureSupported.
        /// </summary>
        public bool[] m_supported_gear_features;
        /// <summary>
        /// True while the world is simulated here and not by the device's gears.
        /// </summary>
        public bool m_local_simulation;
        /// <summary>
        /// Each gear is constructed with a reference to this world, and GetCopy and Merge carry
        /// this store along with the gears.
        /// </summary>
        internal cSharedMemorySegments m_gears_shared_memory_segments;

        /// <summary>
        /// This is the length of the gear list, which the constructor sets to num_gears.
        /// </summary>
        public int NumGearsSupported
        {
            get
            {
                return m_gear_list.Count;
            }
        }

        public bool DummyResponseFeatureSupported
        {
            get
            {
                // A null array or one that is too short yields false rather than an exception, so
                // callers may pass arrays shorter than the full set of flags.
                return m_supported_gear_features != null && m_supported_gear_features.Length >= 1 && m_supported_gear_features[0] == true;
            }
        }

        public bool DT201Supported
        {
            get
            {
                // Every DTxxxSupported property follows this pattern. For DT205 the array needs at
                // least 5 entries, and the answer is the entry at position 4.
                return m_supported_device_types != null && m_supported_device_types.Length >= 1 && m_supported_device_types[0] == true;
            }
        }

        public bool DT202Supported
        {
            get
            {
                return m_supported_device_types != null && m_supported_device_types.Length >= 2 && m_supported_device_types[1] == true;
            }
        }

        public bool DT203Supported
        {
            get
            {
                return m_supported_device_types != null && m_supported_device_types.Length >= 3 && m_supported_device_types[2] == true;
            }
        }

        public bool DT204Supported
        {
            get
            {
                return m_supported_device_types != null && m_supported_device_types.Length >= 4 && m_supported_device_types[3] == true;
            }
        }

        public bool DT205Supported
        {
            get
            {
                return m_supported_device_types != null && m_supported_device_types.Length >= 5 && m_supported_device_types[4] == true;
            }
        }

        public bool DT206Supported
        {
            get
            {
                return m_supported_device_types != null && m_supported_device_types.Length >= 6 && m_supported_device_types[5] == true;
            }
        }

        public bool DT207Supported
        {
            get
            {
                return m_supported_device_types != null && m_supported_device_types.Length >= 7 && m_supported_device_types[6] == true;
            }
        }

        public bool DT208Supported
        {
            get
            {
                return m_supported_device_types != null && m_supported_device_types.Length >= 8 && m_supported_device_types[7] == true;
            }
        }

        public bool DT209Supported
        {
            get
            {
                return m_supported_device_types != null && m_supported_device_types.Length >= 9 && m_supported_device_types[8] == true;
            }
        }

        public bool DT210Supported
        {
            get
            {
                return m_supported_device_types != null && m_supported_device_types.Length >= 10 && m_supported_device_types[9] == true;
            }
        }

        public bool DT211Supported
        {
            get
            {
                return m_supported_device_types != null && m_supported_device_types.Length >= 11 && m_supported_device_types[10] == true;
            }
        }

        #endregion Public_Properties

        #region Internal_Fields

        internal object m_periodic_update_token = new object();

        #endregion Internal_Fields

        #region Constructors

        internal cDALIWorld(int num_gears, bool[] supported_device_types, bool[] supported_function_blocks, bool[] supported_gear_features, bool reset_values, bool local_simulation)
        {
            // A world simulated here has no device to fill in its values, so it starts with the
            // default values.
            m_local_simulation = local_simulation;
            m_gears_shared_memory_segments = new cSharedMemorySegments(reset_values || local_simulation);
            m_supported_device_types = supported_device_types;
            m_supported_function_blocks = supported_function_blocks;
            m_supported_gear_features = supported_gear_features;

            for (int i = 0; i < num_gears; i++)
            {
                // For i = 2 the gear gets number 2 and name "Gear 3". The same reset flag given to
                // the memory store is passed to each gear.
                m_gear_list.Add(new cGear(i, "Gear " + (i + 1).ToString(), this, reset_values || local_simulation));
            }
        }

        /// <summary>
        /// This constructor is used only by GetCopy, which sets the support arrays.
        /// </summary>
        private cDALIWorld()
        {
        }

        #endregion Constructors

        #region Internal_Methods

        /// <summary>
        /// The copy gets fresh gears that are bound to the new world and shares the supported
        /// device type, function block and feature arrays.
        /// </summary>
        internal cDALIWorld GetCopy()
        {
            // The parameterless constructor still runs the field initializers, so the copy gets
            // its own empty gear list and its own update token object.
            cDALIWorld dali_world = new cDALIWorld();
            dali_world.m_local_simulation = m_local_simulation;
            dali_world.m_supported_device_types = m_supported_device_types;
            dali_world.m_supported_function_blocks = m_supported_function_blocks;
            dali_world.m_supported_gear_features = m_supported_gear_features;
            // The memory store is copied through its own GetCopy, so the two worlds do not share
            // that store object.
            dali_world.m_gears_shared_memory_segments = m_gears_shared_memory_segments.GetCopy();
            for (int i = 0; i < m_gear_list.Count; i++)
            {
                // Passing the new world lets each copied gear refer to its own world, not to the
                // one being copied.
                dali_world.m_gear_list.Add(m_gear_list[i].GetCopy(dali_world));
            }
            return dali_world;
        }

        /// <summary>
        /// Takes over every value the other world holds, gear by gear up to the shorter gear list,
        /// and its shared memory. Values the other world leaves null stay as they are; names,
        /// numbers and visibility are not touched.
        /// </summary>
        internal void Merge(cDALIWorld world)
        {
            if (world != null)
            {
                // The shared memory is merged before any gear values.
                m_gears_shared_memory_segments.Merge(world.m_gears_shared_memory_segments);
                // When the lists differ in length, any gears past the shorter list keep their
                // values. For example, merging a 3-gear world into a 5-gear world updates gears 0
                // to 2 only.
                for (int i = 0; (i < m_gear_list.Count) && (i < world.m_gear_list.Count); i++)
                {
                    MergeValues(m_gear_list[i], world.m_gear_list[i]);
                }
            }
        }

        /// <summary>
        /// Walks the value fields of a gear and of its device-type blocks: nullable values, the
        /// entries of value arrays and colour records are taken over when the source holds them.
        /// </summary>
        private static void MergeValues(object target, object source)
        {
            // Fields are taken from the target's type and then read from the source, so the source
            // object must have the same fields as the target.
            foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                object value = field.GetValue(source);
                // A source field that is null, whether an empty nullable, a null reference or a
                // null array, leaves the target field as it is.
                if (value == null)
                {
                    continue;
                }
                // A nullable field that holds a value, or a value of type aProbitDataType,
                // replaces the target field as a whole.
                if ((Nullable.GetUnderlyingType(field.FieldType) != null) || (value is aProbitDataType))
                {
                    field.SetValue(target, value);
                }
                else if (value is Array)
                {
                    // The target array is written in place and is not replaced, so it must already
                    // exist. Only positions present in both arrays are considered.
                    Array target_array = (Array)field.GetValue(target);
                    for (int i = 0; (i < target_array.Length) && (i < ((Array)value).Length); i++)
                    {
                        // A null entry in the source leaves that target entry as it is, so a
                        // partially filled source array overwrites only the entries it holds.
                        if (((Array)value).GetValue(i) != null) target_array.SetValue(((Array)value).GetValue(i), i);
                    }
                }
                else if ((value is cBallast102) || (value is cBallast2xx) || (value is cMemoryBanks))
                {
                    // Nested ballast and memory-bank objects are merged field by field through the
                    // same rules, not replaced. Fields of any other type, such as plain strings,
                    // integers and booleans, are skipped.
                    MergeValues(field.GetValue(target), value);
                }
            }
        }

        #endregion Internal_Methods

        #region Public_Static_Methods

        public static string GetName(int number)
        {
            if (number >= 0 && number < 26)
            {
                // Adding 65 maps 0 to 'A' and 25 to 'Z'.
                return Convert.ToString(Convert.ToChar(number + 65));
            }
            else
            {
                // Above 25 the letter cycles and the quotient is added as a suffix. For example,
                // 27 gives 27 % 26 = 1, which is 'B', and 27 / 26 = 1, so the result is "B1".
                return Convert.ToString(Convert.ToChar(number % 26 + 65)) + (number / 26).ToString();
            }
        }

        #endregion Public_Static_Methods

        #region Public_Methods

        public cGear GetGear(int gear_number)
        {
            // Numbers outside 0 to the gear count minus 1 return null without any search. Inside
            // that range the list is searched for a matching number, not indexed directly.
            if (gear_number > -1 && gear_number < m_gear_list.Count)
            {
                for (int i = 0; i < m_gear_list.Count; i++)
                {
                    if (m_gear_list[i].m_number == gear_number)
                    {
                        return m_gear_list[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Works like GetGear(int) and also reports the gear's position in the list. The index is
        /// left unchanged when null is returned.
        /// </summary>
        public cGear GetGear(int gear_number, ref int index)
        {
            if (gear_number > -1 && gear_number < m_gear_list.Count)
            {
                for (int i = 0; i < m_gear_list.Count; i++)
                {
                    if (m_gear_list[i].m_number == gear_number)
                    {
                        index = i;
                        return m_gear_list[i];
                    }
                }
            }
            return null;
        }

        #endregion Public_Methods
    }
}
