/*
 * Gathers a simulated gear's memory contents as a flat list of data objects, one per memory
 * section and data segment. GetDataMemories looks up the gear by number and then asks a fixed
 * series of per-section builders for each segment. It keeps only the non-null results, so a
 * builder can drop out by returning null. GetDataMemory_101_102__GENERAL shows the builder
 * pattern: it packs selected gear fields, in a fixed order, into a memory object for a segment. It
 * returns null for any segment it does not handle.
 */
using System.Collections.Generic;
using ProbitConstants.Probit.GearsDefines;

using static ProbitConstants.DALI.Constants;

namespace ProbitBench.SimulatorFramework
{
    internal partial class cSimulatorObject
    {
        /// <summary>
        /// Fills the caller's list with the gear's data segments and returns true when at least one
        /// was produced. It returns false when no gear exists for that number. The local
        /// something_changed is only read on that not-found path.
        /// </summary>
        public bool GetDataMemories(int gear_number, ref List<cGearData> gear_data_list)
        {
            bool something_changed = false;

            // A null list is replaced through the ref, so the caller always gets back a usable
            // list.
            if (gear_data_list == null)
            {
                gear_data_list = new List<cGearData>();
            }
            // The list is emptied before the lookup, so a gear that is not found still leaves the
            // caller with an empty list rather than stale entries.
            gear_data_list.Clear();

            List<cGearData> gear_data_list_local = new List<cGearData>();
            gear_data_list_local.Clear();

            // Segments are built into a separate list first; only the non-null ones are copied
            // into the caller's list below.
            cGear gear = this.GetGear(gear_number);

            if (gear != null)
            {
                // The calls run in a fixed order, and the output keeps that order even when some
                // entries are dropped. That order is: general 0–1, control gear 0–4, device type
                // 201 segment 0, 202 segments 0–3, 207 segments 0–3, 209 segments 0–10, the memory
                // bank header, and memory bank data 0–10. That makes 39 requests in total.
                gear_data_list_local.Add(this.GetDataMemory_101_102__GENERAL(gear, 0)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_101_102__GENERAL(gear, 1)); // Data Segment

                gear_data_list_local.Add(this.GetDataMemory_101_102__CONTROL_GEAR(gear, 0)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_101_102__CONTROL_GEAR(gear, 1)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_101_102__CONTROL_GEAR(gear, 2)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_101_102__CONTROL_GEAR(gear, 3)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_101_102__CONTROL_GEAR(gear, 4)); // Data Segment

                gear_data_list_local.Add(this.GetDataMemory_102_Device_Types__201(gear, 0)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_Device_Types__202(gear, 0)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_Device_Types__202(gear, 1)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_Device_Types__202(gear, 2)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_Device_Types__202(gear, 3)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_Device_Types__207(gear, 0)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_Device_Types__207(gear, 1)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_Device_Types__207(gear, 2)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_Device_Types__207(gear, 3)); // Data Segment

                gear_data_list_local.Add(this.GetDataMemory_102_Device_Types__209(gear, 0)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_Device_Types__209(gear, 1)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_Device_Types__209(gear, 2)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_Device_Types__209(gear, 3)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_Device_Types__209(gear, 4)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_Device_Types__209(gear, 5)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_Device_Types__209(gear, 6)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_Device_Types__209(gear, 7)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_Device_Types__209(gear, 8)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_Device_Types__209(gear, 9)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_Device_Types__209(gear, 10)); // Data Segment

                gear_data_list_local.Add(this.GetDataMemory_102_MEMBANKS__GENERAL(gear, 0)); // Data Segment

                gear_data_list_local.Add(this.GetDataMemory_102_MEMBANKS__MEMORY_DATA(gear, 0)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_MEMBANKS__MEMORY_DATA(gear, 1)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_MEMBANKS__MEMORY_DATA(gear, 2)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_MEMBANKS__MEMORY_DATA(gear, 3)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_MEMBANKS__MEMORY_DATA(gear, 4)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_MEMBANKS__MEMORY_DATA(gear, 5)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_MEMBANKS__MEMORY_DATA(gear, 6)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_MEMBANKS__MEMORY_DATA(gear, 7)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_MEMBANKS__MEMORY_DATA(gear, 8)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_MEMBANKS__MEMORY_DATA(gear, 9)); // Data Segment
                gear_data_list_local.Add(this.GetDataMemory_102_MEMBANKS__MEMORY_DATA(gear, 10)); // Data Segment

                // A builder returns null for a segment it has no data for. Skipping those keeps
                // every entry in the result non-null.
                foreach (cGearData gear_data in gear_data_list_local)
                {
                    if (gear_data != null)
                    {
                        gear_data_list.Add(gear_data);
                    }
                }
                // With a gear present, the result reflects only whether anything survived the null
                // filter. If all 39 builders return null, the result is false.
                return gear_data_list.Count > 0;
            }
            return something_changed;
        }

        /// <summary>
        /// Builds one general-section data object for the given segment. It returns null when the
        /// gear is null or the segment is neither 0 nor 1, and GetDataMemories then drops it.
        /// </summary>
        private cGearData GetDataMemory_101_102__GENERAL(cGear gear, byte data_segment)
        {
            cGearData gear_data = null;

            if(gear != null)
            {
                switch(data_segment)
                {
                    case 0:
                        {
                            // Segment 0 passes 38 values as one ordered list: gear modus, 11
                            // device type modus entries, 22 bit timings, min and max answer delay,
                            // bus connected and mains connected. The values reach the MEMORY
                            // constructor only by position, so inserting or reordering one shifts
                            // every value after it.
                            List<object> obj_list = new List<object>();
                            obj_list.Add(gear.m_gear_modus);

                            // This reads indexes 0 to 10, so m_device_type_modus must hold at
                            // least 11 entries or the indexer throws. The device type update code
                            // writes index 6 for type 207 and index 8 for type 209.
                            for (int i = 0; i < 11; i++)
                            {
                                obj_list.Add(gear.m_device_type_modus[i]);
                            }

                            // Likewise, m_gear_bit_timings must hold at least 22 entries.
                            for (int j = 0; j < 22; j++)
                            {
                                obj_list.Add(gear.m_gear_bit_timings[j]);
                            }

                            obj_list.Add(gear.m_min_gear_answer_delay);
                            obj_list.Add(gear.m_max_gear_answer_delay);
                            obj_list.Add(gear.m_dali_bus_connected);
                            obj_list.Add(gear.m_gear_mains_connected);

                            gear_data = cGearData.CreateFromVariable(new cGearDataEnums.c101_102__GENERAL.cInternal101.MEMORY(obj_list));
                        }
                        break;

                    // Segment 1 holds a single value, the gear's powered flag.
                    case 1:
                        gear_data = cGearData.CreateFromVariable(new cGearDataEnums.c101_102__GENERAL.cStatus101.MEMORY(
                            new List<object>() { gear.m_gear_powered }));
                        break;
                }
            }
            return gear_data;
        }
    }
}
