/*
 * Keeps a simulator model of the gateway's DALI gears in step with the data the gateway reports.
 * Device information records set the gear count and the device type, function block and gear
 * feature flags, and Init builds a cDALIWorld from them. UpdateGearValues routes each gear record
 * by part, category and variable index to typed setters, which write a field only when its value
 * differs and report whether anything changed. GetDataMemories reads the same fields back into
 * records. A Windows Forms timer runs only while the gateway is online, and GetCopy takes a
 * snapshot of the state under a lock.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ProbitBench.SimulatorFramework
{
    /// <summary>
    /// Instances are created only inside this assembly, because the constructor is internal. Valid
    /// controls every access to the world: it is false after construction and after Uninit, Init
    /// sets it to true, and GetCopy carries the current flag over to the copy. Gear lookups in the
    /// update and read methods all go through GetGear. While the instance is not valid, those
    /// methods therefore return false, null or an empty list instead of touching any gear.
    /// </summary>
    public class cSimulatorFramework
    {
        #region Constants
        /// <summary>
        /// Lower bound in milliseconds for the update timer. StartPeriodicUpdateRequests raises any
        /// smaller requested interval to this value before it starts the timer, so a request of 250
        /// ms runs at 1000 ms. A request of 1500 ms is used as given.
        /// </summary>
        private const int               MIN_PERIODIC_UPDATE_INTERVAL    = 1000;
        #endregion

        #region Variables
        #region Statistical Variables
        /// <summary>
        /// Static, so one counter is shared by every instance of the framework, including copies
        /// made by GetCopy, instead of each instance keeping its own. It starts at zero when the
        /// type is first used.
        /// </summary>
        public static int               num_unknown_cmds                = 0;
        #endregion

        #region Local Variables
        /// <summary>
        /// Lock object that GetCopy holds while it reads the validity flag, the used gear count,
        /// the device type flags and the world. It is internal, so other code in the assembly can
        /// take the same lock around changes to that state. Any writer that does so cannot
        /// interleave with a copy, and the copy cannot see a half-applied update.
        /// </summary>
        internal object                 m_gateway_state_change_lock     = new object();
        /// <summary>
        /// The running update timer, or null when none is running. StartPeriodicUpdateRequests
        /// replaces it. StopPeriodicUpdateRequests, which the tick handler also calls, sets it back
        /// to null. A non-null value therefore means a timer was started and has not been stopped
        /// since.
        /// </summary>
        private Timer                   m_periodic_update_timer         = null;
        /// <summary>
        /// Gear model built by Init from the current count and feature flags. It stays referenced
        /// after Uninit, but World and GetGear return null while the instance is not valid. Code
        /// that goes through those two members never reaches a world that has been marked invalid.
        /// </summary>
        private cDALIWorld              m_world                         = null;
        /// <summary>
        /// Controls World and GetGear. It starts as false, so until the first Init every gear
        /// lookup returns null, even though the feature arrays already exist.
        /// </summary>
        private bool                    m_is_valid                      = false;


        /// <summary>
        /// Gear count that is actually used: the reported count, capped to
        /// cProbitBenchCF.MAX_NUM_GEARS when that limit is above 1. NumGearsSupported returns this
        /// value and Init passes it to the world, so the cap decides how many gears the simulator
        /// models.
        /// </summary>
        internal int                    m_num_gears                     = 0;
        /// <summary>
        /// Raw count from the last device information record, kept uncapped. The next report is
        /// compared against what the hardware said, not against the capped value in m_num_gears.
        /// </summary>
        internal int                    m_hw_num_gears                  = 0;
        #endregion

        #region Properties
        /// <summary>
        /// True between Init and Uninit. Code outside this class that reads the world should check
        /// it, or check the null results of World and GetGear, before using the model.
        /// </summary>
        public bool                     Valid {
            get { return m_is_valid; }
        }


        /// <summary>
        /// Returns the capped count from m_num_gears, not the raw hardware count. It can therefore
        /// be smaller than what the gateway reported, for example 16 when the gateway said 64 and
        /// the limit is 16.
        /// </summary>
        public int                      NumGearsSupported {
            get { return m_num_gears; }
        }

        /// <summary>
        /// Returns null instead of the held world whenever Valid is false, that is before the first
        /// Init and after any Uninit, so the world is never handed out while marked invalid.
        /// </summary>
        public cDALIWorld               World {
            get {
                if (!Valid) return null;
                return m_world;
            }
        }
        #endregion

        #region Feature Control Variables
        /// <summary>
        /// One flag per device type, filled from bits 0 to 10 of the reported device type mask. The
        /// length must stay equal to the loop bound in UpdateInformationValues, which writes
        /// indexes 0 to 10 directly. GetCopy also relies on a new instance creating an array of the
        /// same length. Example: a mask of 0x5 sets indexes 0 and 2 and clears the other nine.
        /// </summary>
        internal bool[]                 m_device_type_supported         = new bool[11];
        /// <summary>
        /// Single flag taken from bit 0 of the function block mask. Its length matches the loop
        /// bound of 1 in UpdateInformationValues, so both must change together.
        /// </summary>
        internal bool[]                 m_function_block_supported      = new bool[1];
        /// <summary>
        /// Single flag taken from bit 0 of the gear feature mask. It is sized to match the loop
        /// that fills it; growing one without the other would leave entries unfilled or index past
        /// the end.
        /// </summary>
        internal bool[]                 m_gear_feature_supported        = new bool[1];
        #endregion
        #endregion

        #region Methods

        #region Internal Methods
        /// <summary>
        /// Empty: all fields keep their initial values. A new instance is therefore not valid and
        /// has no world and no timer until Init runs; it reports zero gears and all feature flags
        /// false.
        /// </summary>
        internal cSimulatorFramework () {
        }

        /// <summary>
        /// Builds a fresh world from the gear count and the feature arrays as they stand at this
        /// call. The count is an int passed by value, so a later change made by
        /// UpdateInformationValues reaches a world only through another Init. The information
        /// update therefore has to run before Init. The reset_values flag is handed to the world
        /// unchanged; this class does not read it.
        /// </summary>
        internal void                   Init (bool reset_values) {
            this.m_world = new cDALIWorld(
                this.m_num_gears,
                this.m_device_type_supported,
                this.m_function_block_supported,
                this.m_gear_feature_supported,
                reset_values
            );
            // Set only after the new world is assigned. In the reverse order, World and GetGear
            // could briefly hand out the previous world, or null, while Valid already reports
            // true.
            this.m_is_valid = true;
        }

        /// <summary>
        /// Only clears the validity flag. The world, the gear count, the feature flags and any
        /// running update timer are left as they are. A later Init builds a new world from the same
        /// settings, and the timer keeps ticking until it is stopped or the gateway goes offline.
        /// </summary>
        internal void                   Uninit () {
            this.m_is_valid = false;
        }
        #endregion


        #region Internal Gateway Methods


        #region UpdateInformationValues
        /// <summary>
        /// Applies one information record to the gear count and the feature flags. It returns true
        /// when any stored value changed in this call. Records that fail
        /// cInformationDataEnums.IsValid, and records of any type other than device information,
        /// return false and change nothing. A true result does not touch the world; the new values
        /// take effect at the next Init.
        /// </summary>
        internal bool                   UpdateInformationValues (ProbitConstants.Probit.GearsDefines.cInformationData information_data) {
            // Stays false unless a comparison below finds a real difference, so repeating the same
            // record returns false.
            bool ret_val = false;

            if (
                    ProbitConstants.Probit.Defines.cInformationDataEnums.IsValid(
                        information_data
                    )
                )
            {
                
                // Only the device information type has a case. Any other type passes through the
                // switch without effect and the method returns false.
                switch (information_data.m_info_type) {
                case ProbitConstants.Probit.Defines.cInformationDataEnums.eInformationType.PROBIT_DEVICE_INFORMATIONS:
                    byte num_gears;
                    UInt64 supported_device_types;
                    UInt64 supported_function_blocks;
                    UInt64 supported_gear_features;


                    // Each slot of m_info_values is read by its enum index and cast to the wrapper
                    // type expected for it: a cUChar for the gear count and a cULongLong for each
                    // 64-bit support mask. A slot holding another wrapper type raises
                    // InvalidCastException on the cast. All four reads come before any write, so
                    // such a record leaves every field unchanged.
                    num_gears                   =   ((ProbitConstants.Probit.GearsDefines.cUChar)(
                                                        information_data.m_info_values[
                                                            (uint)ProbitConstants.Probit.Defines.cInformationDataEnums.PROBIT_DEVICE_INFORMATIONS.DEVICE_INFO_NUM_GEAR
                                                        ]
                                                    )).m_byte;
                    // Bit i of this mask says whether device type i is supported. Only bits 0 to
                    // 10 are read below, so higher bits have no effect on the stored flags.
                    supported_device_types      =   ((ProbitConstants.Probit.GearsDefines.cULongLong)(
                                                        information_data.m_info_values[
                                                            (uint)ProbitConstants.Probit.Defines.cInformationDataEnums.PROBIT_DEVICE_INFORMATIONS.DEVICE_INFO_NUM_DEVICE_TYPES
                                                        ]
                                                    )).m_ulong;
                    // Only bit 0 of this mask is tested by the loop further down. A mask of 0x6
                    // therefore reads as not supported.
                    supported_function_blocks   =  ((ProbitConstants.Probit.GearsDefines.cULongLong)(
                                                        information_data.m_info_values[
                                                            (uint)ProbitConstants.Probit.Defines.cInformationDataEnums.PROBIT_DEVICE_INFORMATIONS.DEVICE_INFO_NUM_FUNCTION_BLOCKS
                                                        ]
                                                    )).m_ulong;
                    // Like the function block mask, only bit 0 matters. The remaining 63 bits are
                    // read but never tested.
                    supported_gear_features     =  ((ProbitConstants.Probit.GearsDefines.cULongLong)(
                                                        information_data.m_info_values[
                                                            (uint)ProbitConstants.Probit.Defines.cInformationDataEnums.PROBIT_DEVICE_INFORMATIONS.DEVICE_INFO_NUM_GEAR_FEATURES
                                                        ]
                                                    )).m_ulong;


                    // Runs when the reported count differs from the hardware count stored last
                    // time. The capped m_num_gears is not compared, so a repeated report above the
                    // cap reports no change.
                    if (
                            (this.m_hw_num_gears != num_gears)
                        )
                    {
                        // The raw count is stored first and then copied to m_num_gears, so the cap
                        // below works on the fresh value. Example: a report of 10 with a
                        // MAX_NUM_GEARS of 4 stores 10 here and 4 in m_num_gears; a report of 3
                        // stores 3 in both.
                        this.m_hw_num_gears                                                     = num_gears;
                        this.m_num_gears                                                        = this.m_hw_num_gears;
                        // The cap applies only when the limit is above 1, so a limit of 0 or 1
                        // leaves the reported count unchanged. With a limit of 16 and a report of
                        // 64, the used count becomes 16; with a report of 8 it stays 8.
                        if (
                                (cProbitBenchCF.MAX_NUM_GEARS > 1)
                                &&
                                (cProbitBenchCF.MAX_NUM_GEARS < this.m_num_gears)
                            )
                        {
                            this.m_num_gears                                                    = cProbitBenchCF.MAX_NUM_GEARS;
                        }

                        // A changed hardware count counts as a change even when the cap leaves
                        // m_num_gears where it was. For example, reports of 20 and then 30 with a
                        // limit of 16 both return true, although NumGearsSupported stays 16.
                        ret_val = true;
                    }
                    // Walks bits 0 to 10 and rewrites only the flags that differ, so ret_val
                    // becomes true only on a real change. Example: flags 0 and 1 stored as true,
                    // new mask 0x1. Index 1 flips to false and sets ret_val; index 0 stays true;
                    // indexes 2 to 10 stay false.
                    for (int i = 0; i < 11; i++) {
                        // The mask is cast to long so it can be ANDed with the shifted 1L. With i
                        // at most 10 the tested bit lies in the low bits, so the sign of the cast
                        // value does not affect the test.
                        bool supported = (((1L << i) & (long)supported_device_types) != 0);

                        // The comparison keeps ret_val false when a report repeats the stored
                        // flags, even though all eleven are checked.
                        if (this.m_device_type_supported[i] != supported) {
                            this.m_device_type_supported[i] = supported;

                            ret_val = true;
                        }
                    }
                    // Same change test for the single function block flag, read from bit 0. A mask
                    // of 0x2 therefore clears the flag, because bit 1 is ignored.
                    for (int i = 0; i < 1; i++) {
                        bool supported = (((1L << i) & (long)supported_function_blocks) != 0);

                        if (this.m_function_block_supported[i] != supported) {
                            this.m_function_block_supported[i] = supported;

                            ret_val = true;
                        }
                    }
                    // The gear feature flag follows the same rule: only bit 0 counts, and the flag
                    // is rewritten and reported only when it differs from the stored one.
                    for (int i = 0; i < 1; i++) {
                        bool supported = (((1L << i) & (long)supported_gear_features) != 0);

                        if (this.m_gear_feature_supported[i] != supported) {
                            this.m_gear_feature_supported[i] = supported;

                            ret_val = true;
                        }
                    }
                    // The case ends here. Changes to count and flags are all combined in ret_val,
                    // so one true result can cover several changed fields.
                    break;
                }
            }

            // True if the hardware count or any of the thirteen flags, eleven device types plus
            // one function block and one gear feature, changed in this call.
            return ret_val;
        }
        #endregion

        #region UpdateGearValues
        /// <summary>
        /// Looks up the gear and applies each record in the list in turn. It returns true if any
        /// record changed any field. When GetGear returns null, or the list is null, it returns
        /// false and applies nothing. A record that fails cGearDataEnums.IsValid is skipped on its
        /// own; the rest of the list is still applied.
        /// </summary>
        internal bool                   UpdateGearValues (int gear_number, List<ProbitConstants.Probit.GearsDefines.cGearData> gear_data_values) {
            bool                        ret_val                 = false;
            // Going through GetGear means the validity check and the world lookup both apply here.
            // An invalid instance therefore changes no gear even if it still holds a world.
            cGear                       gear                    = GetGear(gear_number);


            if (
                    (gear != null)
                    &&
                    (gear_data_values != null)
                ) {
                // Records are applied in list order. When two records address the same field, the
                // later one wins, since each write simply replaces the stored value.
                foreach (ProbitConstants.Probit.GearsDefines.cGearData gear_data in gear_data_values) {
                    if (
                            ProbitConstants.Probit.GearsDefines.cGearDataEnums.IsValid(gear_data)
                        )
                    {
                        // Dispatch by part; a part without a case is ignored. The |= form calls
                        // the handler for every record even after ret_val is already true, which a
                        // short-circuit || would not do, so no later record is skipped.
                        switch (gear_data.m_data_type.m_part)
                        {
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.ePartSelection.PART_101_102__GENERAL:
                            ret_val |= UpdateGearValues_101_102__GENERAL(gear, gear_data);
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.ePartSelection.PART_101_102__TIMINGS:
                            ret_val |= UpdateGearValues_101_102__TIMINGS(gear, gear_data);
                            break;
                            
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.ePartSelection.PART_101_102__CONTROL_GEARS:
                            ret_val |= UpdateGearValues_101_102__CONTROL_GEAR(gear, gear_data);
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.ePartSelection.PART_102_DEVICE_TYPES__GENERAL:
                            ret_val |= UpdateGearValues_102_Device_Types__GENERAL(gear, gear_data);
                            break;
                            
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.ePartSelection.PART_0102_DEVICE_TYPE_1:
                            ret_val |= UpdateGearValues_102_Device_Types__201(gear, gear_data);
                            break;
                            
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.ePartSelection.PART_0102_DEVICE_TYPE_2:
                            ret_val |= UpdateGearValues_102_Device_Types__202(gear, gear_data);
                            break;
                        }
                    }
                }
            }

            return ret_val;
        }


        #region UpdateGearValues_101_102__GENERAL
        /// <summary>
        /// Writes the five general gear flags, and only for the INTERNAL category; records of other
        /// categories return false. The part is checked again here, so a direct call with a record
        /// of another part changes nothing.
        /// </summary>
        private bool                    UpdateGearValues_101_102__GENERAL (cGear gear, ProbitConstants.Probit.GearsDefines.cGearData gear_data) {
            bool ret_val = false;

            // The null checks cover direct calls too, so every handler can be called on its own
            // without UpdateGearValues validating first.
            if (
                    (gear != null)
                    &&
                    (gear_data != null)
                    &&
                    (gear_data.m_data_type != null)
                    &&
                    (gear_data.m_data_type.m_part == ProbitConstants.Probit.GearsDefines.cGearDataEnums.ePartSelection.PART_101_102__GENERAL)
                )
            {
                ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__GENERAL.cInternal.eVariables var_indx;


                switch (gear_data.m_data_type.m_category)
                {

                // The raw variable index is mapped to this part's own enum, with UNDEFINED passed
                // as the fallback. An index that maps to UNDEFINED, or to a member with no case
                // below, leaves the gear untouched and returns false.
                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.INTERNAL:
                    // apply the variable index
                    var_indx        = SupportLibrary.Enum.cEnum.GetEnum(
                                        (int)gear_data.m_data_type.m_variable_index,
                                        ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__GENERAL.cInternal.eVariables.UNDEFINED
                                        );


                    switch (var_indx)
                    {
                    // ALL carries the five values in a fixed order, at m_values[0] to [4]: stack
                    // enabled, bus connected, application enabled, mains connected, powered.
                    // GetDataMemory_101_102__GENERAL lists the same fields in the same order.
                    case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__GENERAL.cInternal.eVariables.ALL:
                        ret_val |= this.SetGearValue(
                                        ref gear.m_gear_stack_enabled,
                                        gear_data.m_values[0]
                                    );


                        ret_val |= this.SetGearValue(
                                        ref gear.m_dali_bus_connected,
                                        gear_data.m_values[1]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_gear_application_enabled,
                                        gear_data.m_values[2]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_gear_mains_connected,
                                        gear_data.m_values[3]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_gear_powered,
                                        gear_data.m_values[4]
                                    );
                        break;
                        
                        // The single-variable cases all read m_values[0], whatever position the
                        // field holds in the ALL layout. A record for DALI_BUS_CONNECTED therefore
                        // carries its value at index 0, not 1.
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__GENERAL.cInternal.eVariables.GEAR_STACK_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_gear_stack_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__GENERAL.cInternal.eVariables.DALI_BUS_CONNECTED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_dali_bus_connected,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__GENERAL.cInternal.eVariables.GEAR_APPLICATION_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_gear_application_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__GENERAL.cInternal.eVariables.GEAR_MAINS_CONNECTED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_gear_mains_connected,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__GENERAL.cInternal.eVariables.GEAR_POWERED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_gear_powered,
                                            gear_data.m_values[0]
                                        );
                            break;
                        }
                    // Ends the INTERNAL case. A record that reached an inner case has been
                    // written, or compared and found equal, by the time control gets here.
                    break;
                }
            }

            return ret_val;
        }
        #endregion

        #region UpdateGearValues_101_102__TIMINGS
        /// <summary>
        /// Writes the 22 bit timings and the two answer delays, only for the INTERNAL category.
        /// SetGearValue picks its overload from each field's declared nullable type. The record's
        /// wrapper type must match that type, or the write is skipped and contributes false.
        /// </summary>
        private bool                    UpdateGearValues_101_102__TIMINGS (cGear gear, ProbitConstants.Probit.GearsDefines.cGearData gear_data) {
            bool ret_val = false;

            if (
                    (gear != null)
                    &&
                    (gear_data != null)
                    &&
                    (gear_data.m_data_type != null)
                    &&
                    (gear_data.m_data_type.m_part == ProbitConstants.Probit.GearsDefines.cGearDataEnums.ePartSelection.PART_101_102__TIMINGS)
                )
            {
                ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables var_indx;


                switch (gear_data.m_data_type.m_category)
                {

                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.INTERNAL:
                    // apply the variable index
                    var_indx        = SupportLibrary.Enum.cEnum.GetEnum(
                                        (int)gear_data.m_data_type.m_variable_index,
                                        ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.UNDEFINED
                                        );


                    switch (var_indx)
                    {
                    // ALL layout, 24 values in all: m_values[0] to [21] go to
                    // m_gear_bit_timings[0] to [21], then [22] is the minimum and [23] the maximum
                    // answer delay.
                    case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.ALL:
                        // The loop bound of 22 must match both the length of m_gear_bit_timings
                        // and the 22 GEAR_BIT_TIMING cases below. The |= still calls SetGearValue
                        // on every pass, so all 22 are compared and written.
                        for (int i = 0; i < 22; i++)
                            ret_val |= this.SetGearValue(
                                            ref gear.m_gear_bit_timings[i],
                                            gear_data.m_values[i]
                                        );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_min_gear_answer_delay,
                                        gear_data.m_values[22]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_max_gear_answer_delay,
                                        gear_data.m_values[23]
                                    );
                        break;

                        // All 22 single timing cases share one body, which turns the enum member
                        // into an array index instead of naming each field.
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_0:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_1:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_2:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_3:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_4:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_5:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_6:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_7:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_8:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_9:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_10:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_11:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_12:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_13:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_14:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_15:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_16:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_17:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_18:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_19:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_20:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_21:
                            // The index is the member's distance from GEAR_BIT_TIMING_0, so those
                            // members must have consecutive values in the enum. With consecutive
                            // values, GEAR_BIT_TIMING_5 gives index 5 and writes
                            // m_gear_bit_timings[5] from m_values[0].
                            int nr_bit_timing =
                                (int)var_indx
                                -
                                (int)ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.GEAR_BIT_TIMING_0;
                            ret_val |= this.SetGearValue(
                                            ref gear.m_gear_bit_timings[nr_bit_timing],
                                            gear_data.m_values[0]
                                        );
                            break;

                        // The two delay cases read m_values[0] like every single-variable case,
                        // not positions 22 and 23, which they hold only in the ALL layout.
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.MIN_GEAR_ANSWER_DELAY:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_min_gear_answer_delay,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.eVariables.MAX_GEAR_ANSWER_DELAY:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_max_gear_answer_delay,
                                            gear_data.m_values[0]
                                        );
                            break;
                        }
                    break;
                }
            }

            return ret_val;
        }
        #endregion

        #region UpdateGearValues_101_102__CONTROL_GEAR
        /// <summary>
        /// Writes the control gear block m_102. It is the only general handler that accepts all
        /// four categories: INTERNAL status flags, ROM identity values, PERMANENT values through
        /// the cNVM enum and TEMPORARY values through the cRAM enum. Each category maps the
        /// variable index through its own enum, so the same raw number names a different field in
        /// each category.
        /// </summary>
        private bool                    UpdateGearValues_101_102__CONTROL_GEAR (cGear gear, ProbitConstants.Probit.GearsDefines.cGearData gear_data) {
            bool ret_val = false;

            if (
                    (gear != null)
                    &&
                    (gear_data != null)
                    &&
                    (gear_data.m_data_type != null)
                    &&
                    (gear_data.m_data_type.m_part == ProbitConstants.Probit.GearsDefines.cGearDataEnums.ePartSelection.PART_101_102__CONTROL_GEARS)
                )
            {
                // One index variable per category, since each category has its own enum type and
                // its own UNDEFINED fallback.
                ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cInternal.eVariables     var_indx_internal;
                ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cROM.eVariables          var_indx_rom;
                ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables          var_indx_nvm;
                ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.eVariables          var_indx_ram;


                // The category chooses the enum and therefore the field set. A record of the right
                // part but an unhandled category would fall through and return false.
                switch (gear_data.m_data_type.m_category) {

                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.INTERNAL:
                    var_indx_internal        =  SupportLibrary.Enum.cEnum.GetEnum(
                                                    (int)gear_data.m_data_type.m_variable_index,
                                                    ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cInternal.eVariables.UNDEFINED
                                                );


                    switch (var_indx_internal)
                    {
                    // ALL layout for the internal status, at m_values[0] to [7]: gear error, lamp
                    // failure, limit error, fade in progress, power failure, DAPC sequence active,
                    // initialization active, physical selected.
                    // GetDataMemory_101_102__CONTROL_GEAR lists them in the same order.
                    case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cInternal.eVariables.ALL:
                        ret_val |= this.SetGearValue(
                                        ref gear.m_102.m_gear_error,
                                        gear_data.m_values[0]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_102.m_lamp_failure,
                                        gear_data.m_values[1]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_102.m_limit_error,
                                        gear_data.m_values[2]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_102.m_fade_in_progress,
                                        gear_data.m_values[3]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_102.m_power_failure,
                                        gear_data.m_values[4]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_102.m_dapc_sequence_active,
                                        gear_data.m_values[5]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_102.m_initialization_active,
                                        gear_data.m_values[6]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_102.m_physical_selected,
                                        gear_data.m_values[7]
                                    );
                        break;


                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cInternal.eVariables.GEAR_ERROR:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_gear_error,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cInternal.eVariables.LAMP_FAILURE:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_lamp_failure,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cInternal.eVariables.LIMIT_ERROR:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_limit_error,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cInternal.eVariables.FADE_IN_PROGRESS:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_fade_in_progress,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cInternal.eVariables.POWER_FAILURE:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_power_failure,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cInternal.eVariables.DAPC_SEQUENCE_ACTIVE:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_dapc_sequence_active,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cInternal.eVariables.INITIALIZATION_ACTIVE:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_initialization_active,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cInternal.eVariables.PHYSICAL_SELECTED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_physical_selected,
                                            gear_data.m_values[0]
                                        );
                            break;
                        }
                    // Ends the INTERNAL category. The ROM, PERMANENT and TEMPORARY cases below
                    // each map the index again through their own enum.
                    break;


                // ROM category: version number, device type and physical minimum level, in that
                // order in the ALL record.
                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.ROM:
                    var_indx_rom        =   SupportLibrary.Enum.cEnum.GetEnum(
                                                    (int)gear_data.m_data_type.m_variable_index,
                                                    ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cROM.eVariables.UNDEFINED
                                                );


                    switch (var_indx_rom)
                    {
                        // The ROM label puts no limit on writing. These fields are replaced like
                        // any other when an incoming value differs from the stored one.
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cROM.eVariables.ALL:
                            ret_val |= this.SetGearValue(
                                        ref gear.m_102.m_version_number,
                                        gear_data.m_values[0]
                                    );
                            ret_val |= this.SetGearValue(
                                        ref gear.m_102.m_device_type,
                                        gear_data.m_values[1]
                                    );
                            ret_val |= this.SetGearValue(
                                        ref gear.m_102.m_physical_minimum_level,
                                        gear_data.m_values[2]
                                    );
                            break;


                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cROM.eVariables.VERSION_NUMBER:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_version_number,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cROM.eVariables.DEVICE_TYPE:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_device_type,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cROM.eVariables.PHYSICAL_MINIMUM_LEVEL:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_physical_minimum_level,
                                            gear_data.m_values[0]
                                        );
                            break;
                        }
                    break;


                // PERMANENT selects the cNVM enum for this part. The fields here are the levels,
                // fade settings, addresses, groups and scenes stored per gear.
                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.PERMANENT:
                    var_indx_nvm        =   SupportLibrary.Enum.cEnum.GetEnum(
                                                    (int)gear_data.m_data_type.m_variable_index,
                                                    ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.UNDEFINED
                                                );


                    switch (var_indx_nvm)
                    {
                        // ALL layout for the permanent block, 29 values. The thirteen single
                        // values sit at m_values[0] to [12], from the most recent arc power level
                        // through group 8-15. The sixteen scene levels follow at [13] to [28].
                        // Example: scene level 5 comes from m_values[18].
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.ALL:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_most_recent_arc_power_level,
                                            gear_data.m_values[0]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_power_on_level,
                                            gear_data.m_values[1]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_system_failure_level,
                                            gear_data.m_values[2]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_minimum_level,
                                            gear_data.m_values[3]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_maximum_level,
                                            gear_data.m_values[4]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_fade_rate,
                                            gear_data.m_values[5]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_fade_time,
                                            gear_data.m_values[6]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_short_address,
                                            gear_data.m_values[7]
                                        );
                            // The random address is held as three separate bytes, low, middle and
                            // high. Each is compared and written on its own, so a change in one
                            // byte reports a change even when the other two match.
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_random_address_l,
                                            gear_data.m_values[8]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_random_address_m,
                                            gear_data.m_values[9]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_random_address_h,
                                            gear_data.m_values[10]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_group_0_7,
                                            gear_data.m_values[11]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_group_8_15,
                                            gear_data.m_values[12]
                                        );
                            // The offset 13 skips the thirteen single values above, so scene i
                            // reads m_values[13 + i]. The bound 16 matches the sixteen SCENE_LEVEL
                            // cases and the scene array indexes 0 to 15.
                            for (int i = 0; i < 16; i++) {
                                ret_val |= this.SetGearValue(
                                                ref gear.m_102.m_scene_level[i],
                                                gear_data.m_values[13 + i]
                                            );
                            }
                            break;


                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.MOST_RECENT_ARC_POWER_LEVEL:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_most_recent_arc_power_level,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.POWER_ON_LEVEL:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_power_on_level,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.SYSTEM_FAILURE_LEVEL:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_system_failure_level,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.MINIMUM_LEVEL:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_minimum_level,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.MAXIMUM_LEVEL:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_maximum_level,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.FADE_RATE:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_fade_rate,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.FADE_TIME:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_fade_time,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.SHORT_ADDRESS:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_short_address,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.RANDOM_ADDRESS_L:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_random_address_l,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.RANDOM_ADDRESS_M:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_random_address_m,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.RANDOM_ADDRESS_H:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_random_address_h,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.GROUP_0_7:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_group_0_7,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.GROUP_8_15:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_group_8_15,
                                            gear_data.m_values[0]
                                        );
                            break;

                        // The sixteen scene cases share one body, which derives the array index
                        // from the enum member.
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.SCENE_LEVEL_0:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.SCENE_LEVEL_1:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.SCENE_LEVEL_2:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.SCENE_LEVEL_3:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.SCENE_LEVEL_4:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.SCENE_LEVEL_5:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.SCENE_LEVEL_6:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.SCENE_LEVEL_7:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.SCENE_LEVEL_8:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.SCENE_LEVEL_9:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.SCENE_LEVEL_10:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.SCENE_LEVEL_11:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.SCENE_LEVEL_12:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.SCENE_LEVEL_13:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.SCENE_LEVEL_14:
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.SCENE_LEVEL_15:
                            // The index is the distance from SCENE_LEVEL_0, so those members must
                            // be consecutive: SCENE_LEVEL_15 then writes m_scene_level[15]. Unlike
                            // the ALL case, the value comes from m_values[0].
                            int nr_scene_level =
                                (int)var_indx_nvm
                                -
                                (int)ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.SCENE_LEVEL_0;
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_scene_level[nr_scene_level],
                                            gear_data.m_values[0]
                                        );
                            break;
                    }
 
                    break;


                // TEMPORARY selects the cRAM enum: the arc power level, the three search address
                // bytes and the registers m_dtr, m_dtr1 and m_dtr2.
                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.TEMPORARY:
                    var_indx_ram        = SupportLibrary.Enum.cEnum.GetEnum(
                                                    (int)gear_data.m_data_type.m_variable_index,
                                                    ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.eVariables.UNDEFINED
                                                );


                    switch (var_indx_ram)
                    {
                        // ALL layout, seven values: arc power level at [0], search address low,
                        // middle and high at [1] to [3], then dtr, dtr1 and dtr2 at [4] to [6].
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.eVariables.ALL:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_arc_power_level,
                                            gear_data.m_values[0]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_search_address_l,
                                            gear_data.m_values[1]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_search_address_m,
                                            gear_data.m_values[2]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_search_address_h,
                                            gear_data.m_values[3]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_dtr,
                                            gear_data.m_values[4]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_dtr1,
                                            gear_data.m_values[5]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_dtr2,
                                            gear_data.m_values[6]
                                        );
                            break;


                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.eVariables.ARC_POWER_LEVEL:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_arc_power_level,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.eVariables.SEARCH_ADDRESS_L:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_search_address_l,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.eVariables.SEARCH_ADDRESS_M:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_search_address_m,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.eVariables.SEARCH_ADDRESS_H:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_search_address_h,
                                            gear_data.m_values[0]
                                        );
                            break;

                        // The enum members DTR_0, DTR_1 and DTR_2 map to the fields m_dtr, m_dtr1
                        // and m_dtr2. The first field name has no digit, so trace it by this case,
                        // not by name.
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.eVariables.DTR_0:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_dtr,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.eVariables.DTR_1:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_dtr1,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.eVariables.DTR_2:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_102.m_dtr2,
                                            gear_data.m_values[0]
                                        );
                            break;
                        }

                    break;
                }
            }

            return ret_val;
        }
        #endregion

        #region UpdateGearValues_102_Device_Types__GENERAL
        /// <summary>
        /// Writes three flags for each of the device type blocks m_201 to m_211: enabled,
        /// application enabled and dummy response enabled. Only the INTERNAL category is handled;
        /// other categories return false.
        /// </summary>
        private bool                    UpdateGearValues_102_Device_Types__GENERAL (cGear gear, ProbitConstants.Probit.GearsDefines.cGearData gear_data) {
            bool ret_val = false;

            if (
                    (gear != null)
                    &&
                    (gear_data != null)
                    &&
                    (gear_data.m_data_type != null)
                    &&
                    (gear_data.m_data_type.m_part == ProbitConstants.Probit.GearsDefines.cGearDataEnums.ePartSelection.PART_102_DEVICE_TYPES__GENERAL)
                )
            {
                ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables     var_indx_internal;


                switch (gear_data.m_data_type.m_category)
                {

                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.INTERNAL:
                    var_indx_internal   =   SupportLibrary.Enum.cEnum.GetEnum(
                                                (int)gear_data.m_data_type.m_variable_index,
                                                ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.UNDEFINED
                                            );


                    switch (var_indx_internal)
                    {
                    // ALL layout, 33 values in three runs of eleven, each run ordered 201 to 211:
                    // [0] to [10] enabled, [11] to [21] application enabled, [22] to [32] dummy
                    // response enabled. Example: m_values[14] is the application flag of m_204,
                    // since 14 minus 11 is 3 and the fourth block is 204.
                    case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.ALL:
                        ret_val |= this.SetGearValue(
                                        ref gear.m_201.m_device_type_enabled,
                                        gear_data.m_values[0]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_202.m_device_type_enabled,
                                        gear_data.m_values[1]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_203.m_device_type_enabled,
                                        gear_data.m_values[2]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_204.m_device_type_enabled,
                                        gear_data.m_values[3]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_205.m_device_type_enabled,
                                        gear_data.m_values[4]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_206.m_device_type_enabled,
                                        gear_data.m_values[5]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_207.m_device_type_enabled,
                                        gear_data.m_values[6]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_208.m_device_type_enabled,
                                        gear_data.m_values[7]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_209.m_device_type_enabled,
                                        gear_data.m_values[8]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_210.m_device_type_enabled,
                                        gear_data.m_values[9]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_211.m_device_type_enabled,
                                        gear_data.m_values[10]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_201.m_device_type_application_enabled,
                                        gear_data.m_values[11]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_202.m_device_type_application_enabled,
                                        gear_data.m_values[12]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_203.m_device_type_application_enabled,
                                        gear_data.m_values[13]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_204.m_device_type_application_enabled,
                                        gear_data.m_values[14]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_205.m_device_type_application_enabled,
                                        gear_data.m_values[15]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_206.m_device_type_application_enabled,
                                        gear_data.m_values[16]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_207.m_device_type_application_enabled,
                                        gear_data.m_values[17]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_208.m_device_type_application_enabled,
                                        gear_data.m_values[18]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_209.m_device_type_application_enabled,
                                        gear_data.m_values[19]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_210.m_device_type_application_enabled,
                                        gear_data.m_values[20]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_211.m_device_type_application_enabled,
                                        gear_data.m_values[21]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_201.m_device_type_dummy_response_enabled,
                                        gear_data.m_values[22]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_202.m_device_type_dummy_response_enabled,
                                        gear_data.m_values[23]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_203.m_device_type_dummy_response_enabled,
                                        gear_data.m_values[24]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_204.m_device_type_dummy_response_enabled,
                                        gear_data.m_values[25]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_205.m_device_type_dummy_response_enabled,
                                        gear_data.m_values[26]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_206.m_device_type_dummy_response_enabled,
                                        gear_data.m_values[27]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_207.m_device_type_dummy_response_enabled,
                                        gear_data.m_values[28]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_208.m_device_type_dummy_response_enabled,
                                        gear_data.m_values[29]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_209.m_device_type_dummy_response_enabled,
                                        gear_data.m_values[30]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_210.m_device_type_dummy_response_enabled,
                                        gear_data.m_values[31]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_211.m_device_type_dummy_response_enabled,
                                        gear_data.m_values[32]
                                    );
                        break;


                        // Each single case names its block and flag directly and reads
                        // m_values[0]. There is no index arithmetic here, unlike the timing and
                        // scene cases, so the enum order does not matter.
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_201_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_201.m_device_type_enabled,
                                            gear_data.m_values[0]
                                        );

                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_202_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_device_type_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_203_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_203.m_device_type_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_204_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_204.m_device_type_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_205_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_205.m_device_type_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_206_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_206.m_device_type_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_207_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_207.m_device_type_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_208_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_208.m_device_type_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_209_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_209.m_device_type_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_210_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_210.m_device_type_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_211_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_211.m_device_type_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_201_APPLICATION_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_201.m_device_type_application_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_202_APPLICATION_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_device_type_application_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_203_APPLICATION_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_203.m_device_type_application_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_204_APPLICATION_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_204.m_device_type_application_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_205_APPLICATION_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_205.m_device_type_application_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_206_APPLICATION_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_206.m_device_type_application_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_207_APPLICATION_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_207.m_device_type_application_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_208_APPLICATION_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_208.m_device_type_application_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_209_APPLICATION_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_209.m_device_type_application_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_210_APPLICATION_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_210.m_device_type_application_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_211_APPLICATION_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_211.m_device_type_application_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_201_DUMMY_RESPONSE_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_201.m_device_type_dummy_response_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_202_DUMMY_RESPONSE_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_device_type_dummy_response_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_203_DUMMY_RESPONSE_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_203.m_device_type_dummy_response_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_204_DUMMY_RESPONSE_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_204.m_device_type_dummy_response_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_205_DUMMY_RESPONSE_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_205.m_device_type_dummy_response_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_206_DUMMY_RESPONSE_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_206.m_device_type_dummy_response_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_207_DUMMY_RESPONSE_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_207.m_device_type_dummy_response_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_208_DUMMY_RESPONSE_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_208.m_device_type_dummy_response_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_209_DUMMY_RESPONSE_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_209.m_device_type_dummy_response_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_210_DUMMY_RESPONSE_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_210.m_device_type_dummy_response_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.eVariables.DEVICE_TYPE_211_DUMMY_RESPONSE_ENABLED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_211.m_device_type_dummy_response_enabled,
                                            gear_data.m_values[0]
                                        );
                            break;

                        }
                    // Ends the only category this handler knows. Device type flags for other
                    // categories are not stored anywhere in this class.
                    break;
                }
            }

            return ret_val;
        }
        #endregion

        #region UpdateGearValues_102_Device_Types__201
        /// <summary>
        /// Handles the one field of the m_201 block, its extended version number, and only in the
        /// ROM category. Records of any other category, or another part, return false.
        /// </summary>
        private bool                    UpdateGearValues_102_Device_Types__201 (cGear gear, ProbitConstants.Probit.GearsDefines.cGearData gear_data) {
            bool ret_val = false;

            if (
                    (gear != null)
                    &&
                    (gear_data != null)
                    &&
                    (gear_data.m_data_type != null)
                    &&
                    (gear_data.m_data_type.m_part == ProbitConstants.Probit.GearsDefines.cGearDataEnums.ePartSelection.PART_0102_DEVICE_TYPE_1)
                )
            {
                ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__201.cROM.eVariables      var_indx_rom;


                switch (gear_data.m_data_type.m_category)
                {

                    case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.ROM:
                        var_indx_rom    =   SupportLibrary.Enum.cEnum.GetEnum(
                                                (int)gear_data.m_data_type.m_variable_index,
                                                ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__201.cROM.eVariables.UNDEFINED
                                            );


                        switch (var_indx_rom)
                        {
                            // ALL has a single member here, so it and EXTENDED_VERSION_NUMBER
                            // write the same field from m_values[0].
                            case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__201.cROM.eVariables.ALL:
                                ret_val |= this.SetGearValue(
                                                ref gear.m_201.m_extended_version_number,
                                                gear_data.m_values[0]
                                            );
                                break;

                            case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__201.cROM.eVariables.EXTENDED_VERSION_NUMBER:
                                ret_val |= this.SetGearValue(
                                                ref gear.m_201.m_extended_version_number,
                                                gear_data.m_values[0]
                                            );
                                break;
                            }
                        break;
                    }
            }

            return ret_val;
        }
        #endregion

        #region UpdateGearValues_102_Device_Types__202
        /// <summary>
        /// Writes the m_202 block in all four categories, with the same part recheck and
        /// per-category enum mapping as the control gear handler. PERMANENT uses the cNVM enum and
        /// TEMPORARY the cRAM enum of this device type.
        /// </summary>
        private bool                    UpdateGearValues_102_Device_Types__202 (cGear gear, ProbitConstants.Probit.GearsDefines.cGearData gear_data) {
            bool ret_val = false;

            if (
                    (gear != null)
                    &&
                    (gear_data != null)
                    &&
                    (gear_data.m_data_type != null)
                    &&
                    (gear_data.m_data_type.m_part == ProbitConstants.Probit.GearsDefines.cGearDataEnums.ePartSelection.PART_0102_DEVICE_TYPE_2)
                )
            {
                ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cInternal.eVariables      var_indx_internal;
                ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables           var_indx_rom;
                ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables           var_indx_nvm;
                ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables           var_indx_ram;


                switch (gear_data.m_data_type.m_category) {
                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.INTERNAL:
                    var_indx_internal   =   SupportLibrary.Enum.cEnum.GetEnum(
                                                (int)gear_data.m_data_type.m_variable_index,
                                                ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cInternal.eVariables.UNDEFINED
                                            );


                    switch (var_indx_internal)
                    {
                    // ALL layout for INTERNAL, at m_values[0] to [6]: charge enabled, full charge
                    // time, discharge enabled, full discharge time, function test duration, start
                    // function test, start duration test. Each value must carry the wrapper type
                    // matching its field's declared type, or that one write is skipped.
                    case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cInternal.eVariables.ALL:
                        ret_val |= this.SetGearValue(
                                        ref gear.m_202.m_battery_charge_enabled,
                                        gear_data.m_values[0]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_202.m_battery_full_charge_time,
                                        gear_data.m_values[1]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_202.m_battery_discharge_enabled,
                                        gear_data.m_values[2]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_202.m_battery_full_discharge_time,
                                        gear_data.m_values[3]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_202.m_function_test_duration,
                                        gear_data.m_values[4]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_202.m_start_function_test,
                                        gear_data.m_values[5]
                                    );
                        ret_val |= this.SetGearValue(
                                        ref gear.m_202.m_start_duration_test,
                                        gear_data.m_values[6]
                                    );
                        break;


                    case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cInternal.eVariables.BATTERY_CHARGE_ENABLED:
                        ret_val |= this.SetGearValue(
                                        ref gear.m_202.m_battery_charge_enabled,
                                        gear_data.m_values[0]
                                    );
                        break;

                    case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cInternal.eVariables.BATTERY_FULL_CHARGE_TIME:
                        ret_val |= this.SetGearValue(
                                        ref gear.m_202.m_battery_full_charge_time,
                                        gear_data.m_values[0]
                                    );
                        break;

                    case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cInternal.eVariables.BATTERY_DISCHARGE_ENABLED:
                        ret_val |= this.SetGearValue(
                                        ref gear.m_202.m_battery_discharge_enabled,
                                        gear_data.m_values[0]
                                    );
                        break;
                    
                    case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cInternal.eVariables.BATTERY_FULL_DISCHARGE_TIME:
                        ret_val |= this.SetGearValue(
                                        ref gear.m_202.m_battery_full_discharge_time,
                                        gear_data.m_values[0]
                                    );
                        break;
                    
                    case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cInternal.eVariables.FUNCTION_TEST_DURATION:
                        ret_val |= this.SetGearValue(
                                        ref gear.m_202.m_function_test_duration,
                                        gear_data.m_values[0]
                                    );
                        break;

                    case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cInternal.eVariables.START_FUNCTION_TEST:
                        ret_val |= this.SetGearValue(
                                        ref gear.m_202.m_start_function_test,
                                        gear_data.m_values[0]
                                    );
                        break;

                    case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cInternal.eVariables.START_DURATION_TEST:
                        ret_val |= this.SetGearValue(
                                        ref gear.m_202.m_start_duration_test,
                                        gear_data.m_values[0]
                                    );
                        break;
                    }
                break;


                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.ROM:
                    var_indx_rom        =   SupportLibrary.Enum.cEnum.GetEnum(
                                                (int)gear_data.m_data_type.m_variable_index,
                                                ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.UNDEFINED
                                            );


                    switch (var_indx_rom)
                    {
                        // ROM ALL layout, twelve values: extended version number at [0], emergency
                        // minimum and maximum level at [1] and [2], rated duration at [3], then
                        // eight supported-feature flags at [4] to [11] in the order written below.
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.ALL:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_extended_version_number,
                                            gear_data.m_values[0]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_emergency_min_level,
                                            gear_data.m_values[1]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_emergency_max_level,
                                            gear_data.m_values[2]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_rated_duration,
                                            gear_data.m_values[3]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_integral_emergency_control_gear_supported,
                                            gear_data.m_values[4]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_maintained_control_gear_supported,
                                            gear_data.m_values[5]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_switched_maintained_control_gear_supported,
                                            gear_data.m_values[6]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_auto_test_capability_supported,
                                            gear_data.m_values[7]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_adjustable_emergency_level_supported,
                                            gear_data.m_values[8]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_hardwired_inhibit_supported,
                                            gear_data.m_values[9]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_physical_selection_supported,
                                            gear_data.m_values[10]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_relight_in_rest_mode_supported,
                                            gear_data.m_values[11]
                                        );
                            break;


                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.EXTENDED_VERSION_NUMBER:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_extended_version_number,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.EMERGENCY_MIN_LEVEL:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_emergency_min_level,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.EMERGENCY_MAX_LEVEL:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_emergency_max_level,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.RATED_DURATION:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_rated_duration,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.INTEGRAL_EMERGENCY_CONTROL_GEAR_SUPPORTED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_integral_emergency_control_gear_supported,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.MAINTAINED_CONTROL_GEAR_SUPPORTED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_maintained_control_gear_supported,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.SWITCHED_MAINTAINED_CONTROL_GEAR_SUPPORTED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_switched_maintained_control_gear_supported,
                                            gear_data.m_values[0]
                                        );
                            break;

                        // The enum member AUTOMATIC_TEST_CAPABILITY_SUPPORTED writes the field
                        // m_auto_test_capability_supported. The names differ, so search by the
                        // field when tracing this value.
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.AUTOMATIC_TEST_CAPABILITY_SUPPORTED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_auto_test_capability_supported,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.ADJUSTABLE_EMERGENCY_LEVEL_FEATURE_SUPPORTED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_adjustable_emergency_level_supported,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.HARDWIRED_INHIBIT_FEATURE_SUPPORTED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_hardwired_inhibit_supported,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.PHYSICAL_SELECTION_FEATURE_SUPPORTED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_physical_selection_supported,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.RELIGHT_IN_REST_MODE_SUPPORTED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_relight_in_rest_mode_supported,
                                            gear_data.m_values[0]
                                        );
                            break;
                        }
                    break;


                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.PERMANENT:
                    var_indx_nvm        =   SupportLibrary.Enum.cEnum.GetEnum(
                                                (int)gear_data.m_data_type.m_variable_index,
                                                ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables.UNDEFINED
                                            );


                    switch (var_indx_nvm)
                    {
                        // PERMANENT ALL layout, nine values at [0] to [8]: emergency level,
                        // prolong time, function and duration test delay times, function and
                        // duration test intervals, test execution timeout, lamp emergency time,
                        // lamp total operation time.
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables.ALL:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_emergency_level,
                                            gear_data.m_values[0]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_prolong_time,
                                            gear_data.m_values[1]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_function_test_delay_time,
                                            gear_data.m_values[2]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_duration_test_delay_time,
                                            gear_data.m_values[3]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_function_test_interval,
                                            gear_data.m_values[4]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_duration_test_interval,
                                            gear_data.m_values[5]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_test_execution_timeout,
                                            gear_data.m_values[6]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_lamp_emergency_time,
                                            gear_data.m_values[7]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_lamp_total_operation_time,
                                            gear_data.m_values[8]
                                        );
                            break;


                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables.EMERGENCY_LEVEL:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_emergency_level,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables.PROLONG_TIME:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_prolong_time,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables.FUNCTION_TEST_DELAY_TIME:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_function_test_delay_time,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables.DURATION_TEST_DELAY_TIME:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_duration_test_delay_time,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables.FUNCTION_TEST_INTERVAL:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_function_test_interval,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables.DURATION_TEST_INTERVAL:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_duration_test_interval,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables.TEST_EXECUTION_TIMEOUT:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_test_execution_timeout,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables.LAMP_EMERGENCY_TIME:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_lamp_emergency_time,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables.LAMP_TOTAL_OPERATION_TIME:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_lamp_total_operation_time,
                                            gear_data.m_values[0]
                                        );
                            break;
                        }
 
                    break;


                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.TEMPORARY:
                    var_indx_ram        =   SupportLibrary.Enum.cEnum.GetEnum(
                                                (int)gear_data.m_data_type.m_variable_index,
                                                ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.UNDEFINED
                                            );


                    switch (var_indx_ram)
                    {
                        // TEMPORARY ALL layout, 27 values at m_values[0] to [26]. Test delay time,
                        // battery charge and duration test result come first, then the status and
                        // failure flags in the order written below. The record ends with
                        // identification active at [25] and physical selected at [26].
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.ALL:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_test_delay_time,
                                            gear_data.m_values[0]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_battery_charge,
                                            gear_data.m_values[1]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_duration_test_result,
                                            gear_data.m_values[2]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_circuit_failure,
                                            gear_data.m_values[3]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_battery_duration_failure,
                                            gear_data.m_values[4]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_battery_failure,
                                            gear_data.m_values[5]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_emergency_lamp_failure,
                                            gear_data.m_values[6]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_function_test_delay_exceeded,
                                            gear_data.m_values[7]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_duration_test_delay_exceeded,
                                            gear_data.m_values[8]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_function_test_failed,
                                            gear_data.m_values[9]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_duration_test_failed,
                                            gear_data.m_values[10]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_rest_mode_active,
                                            gear_data.m_values[11]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_normal_mode_active,
                                            gear_data.m_values[12]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_emergency_mode_active,
                                            gear_data.m_values[13]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_extended_emergency_mode_active,
                                            gear_data.m_values[14]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_function_test_in_progress,
                                            gear_data.m_values[15]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_duration_test_in_progress,
                                            gear_data.m_values[16]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_hardwired_inhibit_active,
                                            gear_data.m_values[17]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_hardwired_switch_is_on,
                                            gear_data.m_values[18]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_inhibit_mode_active,
                                            gear_data.m_values[19]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_function_test_done_and_result_valid,
                                            gear_data.m_values[20]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_duration_test_done_and_result_valid,
                                            gear_data.m_values[21]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_battery_fully_charged,
                                            gear_data.m_values[22]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_function_test_request_pending,
                                            gear_data.m_values[23]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_duration_test_request_pending,
                                            gear_data.m_values[24]
                                        );
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_identification_active,
                                            gear_data.m_values[25]
                                        );
                            // This writes m_202.m_physical_selected, a field separate from the
                            // m_102.m_physical_selected set by the control gear handler, so the
                            // two can hold different values.
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_physical_selected,
                                            gear_data.m_values[26]
                                        );
                            break;


                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.TEST_DELAY_TIME:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_test_delay_time,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.BATTERY_CHARGE:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_battery_charge,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.DURATION_TEST_RESULT:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_duration_test_result,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.CIRCUIT_FAILURE:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_circuit_failure,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.BATTERY_DURATION_FAILURE:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_battery_duration_failure,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.BATTERY_FAILURE:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_battery_failure,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.EMERGENCY_LAMP_FAILURE:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_emergency_lamp_failure,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.FUNCTION_TEST_DELAY_EXCEEDED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_function_test_delay_exceeded,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.DURATION_TEST_DELAY_EXCEEDED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_duration_test_delay_exceeded,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.FUNCTION_TEST_FAILED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_function_test_failed,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.DURATION_TEST_FAILED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_duration_test_failed,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.REST_MODE_ACTIVE:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_rest_mode_active,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.NORMAL_MODE_ACTIVE:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_normal_mode_active,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.EMERGENCY_MODE_ACTIVE:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_emergency_mode_active,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.EXTENDED_EMERGENCY_MODE_ACTIVE:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_extended_emergency_mode_active,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.FUNCTION_TEST_IN_PROGRESS:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_function_test_in_progress,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.DURATION_TEST_IN_PROGRESS:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_duration_test_in_progress,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.HARDWIRED_INHIBIT_ACTIVE:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_hardwired_inhibit_active,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.HARDWIRED_SWITCH_IS_ON:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_hardwired_switch_is_on,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.INHIBIT_MODE_ACTIVE:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_inhibit_mode_active,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.FUNCTION_TEST_DONE_AND_RESULT_VALID:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_function_test_done_and_result_valid,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.DURATION_TEST_DONE_AND_RESULT_VALID:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_duration_test_done_and_result_valid,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.BATTERY_FULLY_CHARGED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_battery_fully_charged,
                                            gear_data.m_values[0]
                                        );
                            break;
                            
                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.FUNCTION_TEST_REQUEST_PENDING:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_function_test_request_pending,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.DURATION_TEST_REQUEST_PENDING:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_duration_test_request_pending,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.IDENTIFICATION_ACTIVE:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_identification_active,
                                            gear_data.m_values[0]
                                        );
                            break;

                        case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.PHYSICAL_SELECTED:
                            ret_val |= this.SetGearValue(
                                            ref gear.m_202.m_physical_selected,
                                            gear_data.m_values[0]
                                        );
                            break;
                        
                        }
                    break;
                }
            }

            return ret_val;
        }
        #endregion

        #region SetGearValue

        /// <summary>
        /// Writes a bool field only when the incoming value is a cBool that differs from the stored
        /// one, and reports whether it wrote. An unset (null) field always counts as different, so
        /// the first value received for a field returns true. Example: stored null and cBool true
        /// gives stored true and a true result; a second cBool true then returns false.
        /// </summary>
        public bool                     SetGearValue (ref bool? gear_value, ProbitConstants.Probit.GearsDefines.aProbitDataType gear_data_value) {
            // GetType() is compared for equality, so only that exact wrapper class is accepted. A
            // subclass, another wrapper or null returns false and leaves the field as it was.
            if (
                    (gear_data_value != null)
                    &&
                    (gear_data_value.GetType() == typeof(ProbitConstants.Probit.GearsDefines.cBool))
                )
            {
                bool new_value = ((ProbitConstants.Probit.GearsDefines.cBool)(gear_data_value)).m_bool;
                if (
                        (gear_value != new_value)
                        ||
                        (gear_value == null)
                    )
                {
                    // Assigning through the ref parameter changes the gear's own field, not a
                    // local copy, which is why every caller passes the field with ref.
                    gear_value = new_value;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Byte variant; only cUChar is accepted, and its m_byte is stored as is.
        /// </summary>
        public bool                     SetGearValue (ref byte? gear_value, ProbitConstants.Probit.GearsDefines.aProbitDataType gear_data_value) {
            if (
                    (gear_data_value != null)
                    &&
                    (gear_data_value.GetType() == typeof(ProbitConstants.Probit.GearsDefines.cUChar))
                )
            {
                byte new_value = ((ProbitConstants.Probit.GearsDefines.cUChar)(gear_data_value)).m_byte;
                if (
                        (gear_value != new_value)
                        ||
                        (gear_value == null)
                    )
                {
                    gear_value = new_value;

                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// ushort variant; only cUShort is accepted. A cUChar sent for a ushort field is not
        /// widened; it is rejected and returns false.
        /// </summary>
        public bool                     SetGearValue (ref ushort? gear_value, ProbitConstants.Probit.GearsDefines.aProbitDataType gear_data_value) {
            if (
                    (gear_data_value != null)
                    &&
                    (gear_data_value.GetType() == typeof(ProbitConstants.Probit.GearsDefines.cUShort))
                )
            {
                ushort new_value = ((ProbitConstants.Probit.GearsDefines.cUShort)(gear_data_value)).m_ushort;
                if (
                        (gear_value != new_value)
                        ||
                        (gear_value == null)
                    )
                {
                    gear_value = new_value;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// uint variant: the accepted wrapper is cULong, read through its m_uint member.
        /// </summary>
        public bool                     SetGearValue (ref uint? gear_value, ProbitConstants.Probit.GearsDefines.aProbitDataType gear_data_value) {
            if (
                    (gear_data_value != null)
                    &&
                    (gear_data_value.GetType() == typeof(ProbitConstants.Probit.GearsDefines.cULong))
                )
            {
                uint new_value = ((ProbitConstants.Probit.GearsDefines.cULong)(gear_data_value)).m_uint;
                if (
                        (gear_value != new_value)
                        ||
                        (gear_value == null)
                    )
                {
                    gear_value = new_value;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// ulong variant, accepting cULongLong. The overload is chosen at compile time from the
        /// declared type of the ref field, so changing a field's type also changes which wrapper it
        /// accepts.
        /// </summary>
        public bool                     SetGearValue (ref ulong? gear_value, ProbitConstants.Probit.GearsDefines.aProbitDataType gear_data_value) {
            if (
                    (gear_data_value != null)
                    &&
                    (gear_data_value.GetType() == typeof(ProbitConstants.Probit.GearsDefines.cULongLong))
                )
            {
                ulong new_value = ((ProbitConstants.Probit.GearsDefines.cULongLong)(gear_data_value)).m_ulong;
                if (
                        (gear_value != new_value)
                        ||
                        (gear_value == null)
                    )
                {
                    gear_value = new_value;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Scales a 16-bit level to 8 bits with rounding: adding 0x80 before the shift by 8 rounds
        /// half up. Example: 0x1280 (4736) plus 128 is 4864, which shifts to 19 (0x13); 0x127F
        /// gives 18. Inputs from 0xFF80 upward reach 256 or more and are clamped to 0xFF.
        /// </summary>
        public static byte              RoundLevelTo8bit (ushort value) {
            ushort actual_value = value;
            // The sum is done in int, so 0xFFFF plus 0x80 (65663) does not wrap before the shift.
            // The clamp below then turns its result of 256 into 0xFF.
            int rounded_value = ((Convert.ToInt32(actual_value) + 0x80) >> 8);

            if (rounded_value > 0xFF)   return 0xFF;
            if (rounded_value < 0)      return (byte)0x00;

            return Convert.ToByte(rounded_value);
        }
        /// <summary>
        /// Like the byte SetGearValue, but it takes a cUShort and stores the rounded 8-bit form.
        /// Two different 16-bit inputs that round alike count as no change. Example: stored 0x13
        /// and incoming 0x12F0 (4848 plus 128, shifted to 19) returns false.
        /// </summary>
        public bool                     SetGearValueRoundTo8Bit (ref byte? gear_value, ProbitConstants.Probit.GearsDefines.aProbitDataType gear_data_value) {
            if (
                    (gear_data_value != null)
                    &&
                    (gear_data_value.GetType() == typeof(ProbitConstants.Probit.GearsDefines.cUShort))
                )
            {
                byte new_value = RoundLevelTo8bit(((ProbitConstants.Probit.GearsDefines.cUShort)(gear_data_value)).m_ushort);

                if (
                        (gear_value != new_value)
                        ||
                        (gear_value == null)
                    )
                {
                    gear_value = new_value;

                    return true;
                }
            }

            return false;
        }

        #endregion

        #region GetDataMemories
        /// <summary>
        /// Reads the five general flags back into one record, in the order the ALL update case
        /// uses. Only INTERNAL produces a record; other categories return null. Reading .Value of
        /// an unset nullable throws InvalidOperationException, which the catch turns into null. A
        /// gear with any of these fields still unset therefore yields no record for the group.
        /// </summary>
        private ProbitConstants.Probit.GearsDefines.cGearData       GetDataMemory_101_102__GENERAL (cGear gear, ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory data_category) {
            ProbitConstants.Probit.GearsDefines.cGearData ret_val = null;

            if (gear != null) {
                List<object> vars;
                
                switch (data_category)
                {
                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.INTERNAL:
                    vars = new List<object>();

                    // The try covers both the reads and CreateFromVariable, so an exception from
                    // building the record also ends in null instead of escaping to
                    // GetDataMemories.
                    try {
                        vars.Add(gear.m_gear_stack_enabled.Value);
                        vars.Add(gear.m_dali_bus_connected.Value);
                        vars.Add(gear.m_gear_application_enabled.Value);
                        vars.Add(gear.m_gear_mains_connected.Value);
                        vars.Add(gear.m_gear_powered.Value);

                        ret_val = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(
                                                                        new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__GENERAL.cInternal.MEMORY(vars)
                                                                    );
                    }
                    catch {
                        ret_val = null;
                    }
                    break;
                }
            }

            return ret_val;
        }

        /// <summary>
        /// Packs 24 values: the 22 bit timings, then the minimum and maximum answer delays,
        /// matching the TIMINGS ALL layout. Any unset entry turns the whole record into null.
        /// </summary>
        private ProbitConstants.Probit.GearsDefines.cGearData       GetDataMemory_101_102__TIMINGS (cGear gear, ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory data_category) {
            ProbitConstants.Probit.GearsDefines.cGearData ret_val = null;

            if (gear != null) {
                List<object> vars;
                
                switch (data_category)
                {
                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.INTERNAL:
                    vars = new List<object>();

                    try {
                        for (int i = 0; i < 22; i++)
                            vars.Add(gear.m_gear_bit_timings[i].Value);
                        vars.Add(gear.m_min_gear_answer_delay.Value);
                        vars.Add(gear.m_max_gear_answer_delay.Value);

                        ret_val = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(
                                                                        new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__TIMINGS.cInternal.MEMORY(vars)
                                                                    );
                    }
                    catch {
                        ret_val = null;
                    }
                    break;
                }
            }

            return ret_val;
        }

        /// <summary>
        /// Builds one record per category for m_102, each following the ALL layout of the matching
        /// update case. A category without a case returns null.
        /// </summary>
        private ProbitConstants.Probit.GearsDefines.cGearData       GetDataMemory_101_102__CONTROL_GEAR (cGear gear, ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory data_category) {
            ProbitConstants.Probit.GearsDefines.cGearData ret_val = null;

            if (gear != null) {
                List<object> vars;

                switch (data_category)
                {
                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.INTERNAL:
                    vars = new List<object>();

                    try {
                        vars.Add(gear.m_102.m_gear_error.Value);
                        vars.Add(gear.m_102.m_lamp_failure.Value);
                        vars.Add(gear.m_102.m_limit_error.Value);
                        vars.Add(gear.m_102.m_fade_in_progress.Value);
                        vars.Add(gear.m_102.m_power_failure.Value);
                        vars.Add(gear.m_102.m_dapc_sequence_active.Value);
                        vars.Add(gear.m_102.m_initialization_active.Value);
                        vars.Add(gear.m_102.m_physical_selected.Value);
                        ret_val = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(
                                                                        new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cInternal.MEMORY(vars)
                                                                    );
                    }
                    catch {
                        ret_val = null;
                    }
                    break;

                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.ROM:
                    vars = new List<object>();

                    try {
                        vars.Add(gear.m_102.m_version_number.Value);
                        vars.Add(gear.m_102.m_device_type.Value);
                        vars.Add(gear.m_102.m_physical_minimum_level.Value);
                        ret_val = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(
                                                                        new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cROM.MEMORY(vars)
                                                                    );
                    }
                    catch {
                        ret_val = null;
                    }
                    break;


                // The PERMANENT record holds the thirteen single values, then the sixteen scene
                // levels, 29 entries at the same positions the cNVM ALL case reads.
                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.PERMANENT:
                    vars = new List<object>();

                    try {
                        vars.Add(gear.m_102.m_most_recent_arc_power_level.Value);
                        vars.Add(gear.m_102.m_power_on_level.Value);
                        vars.Add(gear.m_102.m_system_failure_level.Value);
                        vars.Add(gear.m_102.m_minimum_level.Value);
                        vars.Add(gear.m_102.m_maximum_level.Value);
                        vars.Add(gear.m_102.m_fade_rate.Value);
                        vars.Add(gear.m_102.m_fade_time.Value);
                        vars.Add(gear.m_102.m_short_address.Value);
                        vars.Add(gear.m_102.m_random_address_l.Value);
                        vars.Add(gear.m_102.m_random_address_m.Value);
                        vars.Add(gear.m_102.m_random_address_h.Value);
                        vars.Add(gear.m_102.m_group_0_7.Value);
                        vars.Add(gear.m_102.m_group_8_15.Value);
                        for (int i = 0; i < 16; i++)
                            vars.Add(gear.m_102.m_scene_level[i].Value);
                        ret_val = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(
                                                                        new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.MEMORY(vars)
                                                                    );
                    }
                    catch {
                        ret_val = null;
                    }
                    break;


                // The TEMPORARY record holds the arc power level, the three search address bytes
                // and the three dtr fields, seven entries.
                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.TEMPORARY:
                    vars = new List<object>();

                    try {
                        vars.Add(gear.m_102.m_arc_power_level.Value);
                        vars.Add(gear.m_102.m_search_address_l.Value);
                        vars.Add(gear.m_102.m_search_address_m.Value);
                        vars.Add(gear.m_102.m_search_address_h.Value);
                        vars.Add(gear.m_102.m_dtr.Value);
                        vars.Add(gear.m_102.m_dtr1.Value);
                        vars.Add(gear.m_102.m_dtr2.Value);
                        ret_val = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(
                                                                        new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.MEMORY(vars)
                                                                    );
                    }
                    catch {
                        ret_val = null;
                    }
                    break;
                }
            }

            return ret_val;
        }

        /// <summary>
        /// Packs the 33 device type flags in three runs of eleven, enabled, then application
        /// enabled, then dummy response enabled, each run from 201 to 211. One unset flag in any of
        /// the 33 makes the record null.
        /// </summary>
        private ProbitConstants.Probit.GearsDefines.cGearData       GetDataMemory_102_Device_Types__GENERAL (cGear gear, ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory data_category) {
            ProbitConstants.Probit.GearsDefines.cGearData ret_val = null;

            if (gear != null) {
                List<object> vars;

                switch (data_category)
                {
                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.INTERNAL:
                    vars = new List<object>();

                    try {
                        vars.Add(gear.m_201.m_device_type_enabled.Value);
                        vars.Add(gear.m_202.m_device_type_enabled.Value);
                        vars.Add(gear.m_203.m_device_type_enabled.Value);
                        vars.Add(gear.m_204.m_device_type_enabled.Value);
                        vars.Add(gear.m_205.m_device_type_enabled.Value);
                        vars.Add(gear.m_206.m_device_type_enabled.Value);
                        vars.Add(gear.m_207.m_device_type_enabled.Value);
                        vars.Add(gear.m_208.m_device_type_enabled.Value);
                        vars.Add(gear.m_209.m_device_type_enabled.Value);
                        vars.Add(gear.m_210.m_device_type_enabled.Value);
                        vars.Add(gear.m_211.m_device_type_enabled.Value);

                        vars.Add(gear.m_201.m_device_type_application_enabled.Value);
                        vars.Add(gear.m_202.m_device_type_application_enabled.Value);
                        vars.Add(gear.m_203.m_device_type_application_enabled.Value);
                        vars.Add(gear.m_204.m_device_type_application_enabled.Value);
                        vars.Add(gear.m_205.m_device_type_application_enabled.Value);
                        vars.Add(gear.m_206.m_device_type_application_enabled.Value);
                        vars.Add(gear.m_207.m_device_type_application_enabled.Value);
                        vars.Add(gear.m_208.m_device_type_application_enabled.Value);
                        vars.Add(gear.m_209.m_device_type_application_enabled.Value);
                        vars.Add(gear.m_210.m_device_type_application_enabled.Value);
                        vars.Add(gear.m_211.m_device_type_application_enabled.Value);

                        vars.Add(gear.m_201.m_device_type_dummy_response_enabled.Value);
                        vars.Add(gear.m_202.m_device_type_dummy_response_enabled.Value);
                        vars.Add(gear.m_203.m_device_type_dummy_response_enabled.Value);
                        vars.Add(gear.m_204.m_device_type_dummy_response_enabled.Value);
                        vars.Add(gear.m_205.m_device_type_dummy_response_enabled.Value);
                        vars.Add(gear.m_206.m_device_type_dummy_response_enabled.Value);
                        vars.Add(gear.m_207.m_device_type_dummy_response_enabled.Value);
                        vars.Add(gear.m_208.m_device_type_dummy_response_enabled.Value);
                        vars.Add(gear.m_209.m_device_type_dummy_response_enabled.Value);
                        vars.Add(gear.m_210.m_device_type_dummy_response_enabled.Value);
                        vars.Add(gear.m_211.m_device_type_dummy_response_enabled.Value);

                        ret_val = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(
                                                                        new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__GENERAL.cInternal.MEMORY(vars)
                                                                    );
                    }
                    catch {
                        ret_val = null;
                    }

                    break;
                }
            }

            return ret_val;
        }

        /// <summary>
        /// Only the ROM category yields a record, holding the single extended version number of
        /// m_201.
        /// </summary>
        private ProbitConstants.Probit.GearsDefines.cGearData       GetDataMemory_102_Device_Types__201 (cGear gear, ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory data_category) {
            ProbitConstants.Probit.GearsDefines.cGearData ret_val = null;

            if (gear != null) {
                List<object> vars;

                switch (data_category)
                {
                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.ROM:
                    vars = new List<object>();

                    try {
                        vars.Add(gear.m_201.m_extended_version_number.Value);

                        ret_val = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(
                                                                        new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__201.cROM.MEMORY(vars)
                                                                    );
                    }
                    catch {
                        ret_val = null;
                    }

                    break;
                }
            }

            return ret_val;
        }

        /// <summary>
        /// Builds the m_202 records for all four categories. INTERNAL, ROM and TEMPORARY hold the
        /// same fields in the same order as the ALL layouts of the matching update cases.
        /// </summary>
        private ProbitConstants.Probit.GearsDefines.cGearData       GetDataMemory_102_Device_Types__202 (cGear gear, ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory data_category) {
            ProbitConstants.Probit.GearsDefines.cGearData ret_val = null;

            if (gear != null) {
                List<object> vars;

                switch (data_category)
                {
                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.INTERNAL:
                    vars = new List<object>();

                    try {
                        vars.Add(gear.m_202.m_battery_charge_enabled.Value);
                        vars.Add(gear.m_202.m_battery_full_charge_time.Value);
                        vars.Add(gear.m_202.m_battery_discharge_enabled.Value);
                        vars.Add(gear.m_202.m_battery_full_discharge_time.Value);
                        vars.Add(gear.m_202.m_function_test_duration.Value);
                        vars.Add(gear.m_202.m_start_function_test.Value);
                        vars.Add(gear.m_202.m_start_duration_test.Value);

                        ret_val = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(
                                                                        new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cInternal.MEMORY(vars)
                                                                    );
                    }
                    catch {
                        ret_val = null;
                    }

                    break;
                
                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.ROM:
                    vars = new List<object>();

                    try {
                        vars.Add(gear.m_202.m_extended_version_number.Value);
                        vars.Add(gear.m_202.m_emergency_min_level.Value);
                        vars.Add(gear.m_202.m_emergency_max_level.Value);
                        vars.Add(gear.m_202.m_rated_duration.Value);
                        vars.Add(gear.m_202.m_integral_emergency_control_gear_supported.Value);
                        vars.Add(gear.m_202.m_maintained_control_gear_supported.Value);
                        vars.Add(gear.m_202.m_switched_maintained_control_gear_supported.Value);
                        vars.Add(gear.m_202.m_auto_test_capability_supported.Value);
                        vars.Add(gear.m_202.m_adjustable_emergency_level_supported.Value);
                        vars.Add(gear.m_202.m_hardwired_inhibit_supported.Value);
                        vars.Add(gear.m_202.m_physical_selection_supported.Value);
                        vars.Add(gear.m_202.m_relight_in_rest_mode_supported.Value);

                        ret_val = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(
                                                                        new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.MEMORY(vars)
                                                                    );
                    }
                    catch {
                        ret_val = null;
                    }

                    break;

                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.PERMANENT:
                    vars = new List<object>();

                    try {
                        vars.Add(gear.m_202.m_emergency_level.Value);
                        vars.Add(gear.m_202.m_prolong_time.Value);
                        vars.Add(gear.m_202.m_function_test_delay_time.Value);
                        vars.Add(gear.m_202.m_duration_test_delay_time.Value);
                        vars.Add(gear.m_202.m_function_test_interval.Value);
                        vars.Add(gear.m_202.m_duration_test_interval.Value);
                        vars.Add(gear.m_202.m_test_execution_timeout.Value);
                        vars.Add(gear.m_202.m_lamp_emergency_time.Value);
                        vars.Add(gear.m_202.m_lamp_total_operation_time.Value);

                        // The PERMANENT record continues after the nine m_202 values with the
                        // sixteen scene levels of the m_102 block, giving 25 entries. An unset
                        // scene level there also turns this record into null.
                        for (int i = 0; i < 16; i++)
                            vars.Add(gear.m_102.m_scene_level[i].Value);

                        ret_val = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(
                                                                        new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.MEMORY(vars)
                                                                    );
                    }
                    catch {
                        ret_val = null;
                    }

                    break;
                
                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.TEMPORARY:
                    vars = new List<object>();

                    try {
                        vars.Add(gear.m_202.m_test_delay_time.Value);
                        vars.Add(gear.m_202.m_battery_charge.Value);
                        vars.Add(gear.m_202.m_duration_test_result.Value);
                        vars.Add(gear.m_202.m_circuit_failure.Value);
                        vars.Add(gear.m_202.m_battery_duration_failure.Value);
                        vars.Add(gear.m_202.m_battery_failure.Value);
                        vars.Add(gear.m_202.m_emergency_lamp_failure.Value);
                        vars.Add(gear.m_202.m_function_test_delay_exceeded.Value);
                        vars.Add(gear.m_202.m_duration_test_delay_exceeded.Value);
                        vars.Add(gear.m_202.m_function_test_failed.Value);
                        vars.Add(gear.m_202.m_duration_test_failed.Value);
                        vars.Add(gear.m_202.m_rest_mode_active.Value);
                        vars.Add(gear.m_202.m_normal_mode_active.Value);
                        vars.Add(gear.m_202.m_emergency_mode_active.Value);
                        vars.Add(gear.m_202.m_extended_emergency_mode_active.Value);
                        vars.Add(gear.m_202.m_function_test_in_progress.Value);
                        vars.Add(gear.m_202.m_duration_test_in_progress.Value);
                        vars.Add(gear.m_202.m_hardwired_inhibit_active.Value);
                        vars.Add(gear.m_202.m_hardwired_switch_is_on.Value);
                        vars.Add(gear.m_202.m_inhibit_mode_active.Value);
                        vars.Add(gear.m_202.m_function_test_done_and_result_valid.Value);
                        vars.Add(gear.m_202.m_duration_test_done_and_result_valid.Value);
                        vars.Add(gear.m_202.m_battery_fully_charged.Value);
                        vars.Add(gear.m_202.m_function_test_request_pending.Value);
                        vars.Add(gear.m_202.m_duration_test_request_pending.Value);
                        vars.Add(gear.m_202.m_identification_active.Value);
                        vars.Add(gear.m_202.m_physical_selected.Value);

                        ret_val = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(
                                                                        new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.MEMORY(vars)
                                                                    );
                    }
                    catch {
                        ret_val = null;
                    }
                    break;
                }
            }

            return ret_val;
        }

        /// <summary>
        /// Collects every readable group of one gear into gear_data_list, replacing its contents,
        /// and returns true when at least one record was produced. The list is created when the
        /// caller passes null and is always cleared first. For a missing gear the caller gets an
        /// empty list and false.
        /// </summary>
        public bool                     GetDataMemories (int gear_number, ref List<ProbitConstants.Probit.GearsDefines.cGearData> gear_data_list) {
            bool ret_val = false;


            if (gear_data_list == null)
                gear_data_list = new List<ProbitConstants.Probit.GearsDefines.cGearData>();
            gear_data_list.Clear();


            // Results go into a separate list first, so the nulls can be filtered out before
            // anything reaches the caller's list.
            List<ProbitConstants.Probit.GearsDefines.cGearData> init_gear_data_list = new List<ProbitConstants.Probit.GearsDefines.cGearData>();
            init_gear_data_list.Clear();


            cGear gear = this.GetGear(gear_number);
            if (gear != null) {
                // Twelve requests in a fixed order: general, timings, the four control gear
                // categories, the device type flags, the 201 ROM record and the four 202
                // categories. Groups that return null are dropped below, so positions in the
                // output shift when a group is missing; the record's own type identifies it, not
                // its index.
                init_gear_data_list.Add(this.GetDataMemory_101_102__GENERAL(gear, ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.INTERNAL));

                init_gear_data_list.Add(this.GetDataMemory_101_102__TIMINGS(gear, ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.INTERNAL));

                init_gear_data_list.Add(this.GetDataMemory_101_102__CONTROL_GEAR(gear, ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.INTERNAL));
                init_gear_data_list.Add(this.GetDataMemory_101_102__CONTROL_GEAR(gear, ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.ROM));
                init_gear_data_list.Add(this.GetDataMemory_101_102__CONTROL_GEAR(gear, ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.PERMANENT));
                init_gear_data_list.Add(this.GetDataMemory_101_102__CONTROL_GEAR(gear, ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.TEMPORARY));

                init_gear_data_list.Add(this.GetDataMemory_102_Device_Types__GENERAL(gear, ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.INTERNAL));

                init_gear_data_list.Add(this.GetDataMemory_102_Device_Types__201(gear, ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.ROM));

                init_gear_data_list.Add(this.GetDataMemory_102_Device_Types__202(gear, ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.INTERNAL));
                init_gear_data_list.Add(this.GetDataMemory_102_Device_Types__202(gear, ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.ROM));
                init_gear_data_list.Add(this.GetDataMemory_102_Device_Types__202(gear, ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.PERMANENT));
                init_gear_data_list.Add(this.GetDataMemory_102_Device_Types__202(gear, ProbitConstants.Probit.GearsDefines.cGearDataEnums.eGearDataCategory.TEMPORARY));


                // Nulls from unset fields or unhandled categories are filtered here, so the caller
                // never receives a null entry.
                foreach (ProbitConstants.Probit.GearsDefines.cGearData value_data in init_gear_data_list)
                    if (value_data != null)
                        gear_data_list.Add(value_data);

                // True even if only some groups made it. A gear whose groups all returned null
                // gives false, the same as a missing gear.
                ret_val = gear_data_list.Count > 0;
            }
            
            return ret_val;
        }

        #endregion

        #endregion

        #region External Gateway Access Methods
        /// <summary>
        /// Returns null when the instance is not valid or has no world. Otherwise the lookup,
        /// including what happens with an out-of-range number, is left to cDALIWorld.GetGear. Every
        /// update and read method above goes through here, so an invalid instance makes them all
        /// return false or an empty list.
        /// </summary>
        public cGear                    GetGear (int gear_number) {
            if (!Valid)
                return null;


            if (this.m_world != null)
                return this.m_world.GetGear(gear_number);


            return null;
        }

        /// <summary>
        /// Starts the update timer only while cProbitBenchCF.Probit_IsOnline() is true, and returns
        /// whether it did. When offline it returns false and leaves any existing timer as it is. An
        /// existing timer is stopped before the new one is created, so this instance never has two
        /// timers ticking together.
        /// </summary>
        public bool                     StartPeriodicUpdateRequests (int intervall_ms) {
            if (cProbitBenchCF.Probit_IsOnline()) {
                if (this.m_periodic_update_timer != null)
                    this.m_periodic_update_timer.Stop();
                this.m_periodic_update_timer = null;

                this.m_periodic_update_timer                    = new Timer();
                // Example: a request of 250 ms runs at 1000 ms, while 5000 ms is kept as given.
                if (intervall_ms < MIN_PERIODIC_UPDATE_INTERVAL)
                    intervall_ms = MIN_PERIODIC_UPDATE_INTERVAL;
                this.m_periodic_update_timer.Interval           = intervall_ms;
                // The handler is attached to the new timer only. The previous one was stopped
                // above and its reference dropped.
                this.m_periodic_update_timer.Tick              += new EventHandler(this.PeriodicUpdateTick);

                // A System.Windows.Forms.Timer raises Tick through the message loop of the thread
                // that created it, so this call needs to run on a thread with a message loop for
                // ticks to arrive.
                this.m_periodic_update_timer.Start();


                return true;
            }

            return false;
        }

        /// <summary>
        /// Stops and drops the timer if there is one, and always reports true. Calling it with no
        /// timer running only sets the field to null again.
        /// </summary>
        public bool                     StopPeriodicUpdateRequests () {
            if (this.m_periodic_update_timer != null)
                this.m_periodic_update_timer.Stop();
            this.m_periodic_update_timer = null;


            return true;
        }



        /// <summary>
        /// Each tick checks that the timer is still set and enabled and that the gateway is online;
        /// if all three hold, it returns without further work. Otherwise it stops the updates, so
        /// going offline ends the ticking at the next tick.
        /// </summary>
        private void                    PeriodicUpdateTick (object sender, EventArgs e) {
            if (
                    (this.m_periodic_update_timer != null)
                    &&
                    (this.m_periodic_update_timer.Enabled)
                    &&
                    (cProbitBenchCF.Probit_IsOnline())
                )
            {
                return;
            }


            this.StopPeriodicUpdateRequests();
        }


        #region Simulator Framework Copy


        /// <summary>
        /// Makes a new instance and copies the validity flag, the used gear count, the device type
        /// flags and a copy of the world, all while holding the state lock. The copy gets no timer
        /// of its own.
        /// </summary>
        internal cSimulatorFramework    GetCopy () {
            cSimulatorFramework ret_val = new cSimulatorFramework();


            lock(this.m_gateway_state_change_lock) {
                ret_val.m_is_valid      = this.m_is_valid;
                ret_val.m_num_gears     = this.m_num_gears;
                // Copies element by element into the array the new instance already owns, so the
                // copy never shares this array with the source. The loop uses this array's length,
                // which equals the new one's because both are created with 11 entries.
                for (int i = 0; (i < this.m_device_type_supported.Length); i++)
                    ret_val.m_device_type_supported[i] = this.m_device_type_supported[i];

                // The world is copied through its own GetCopy, so that method decides how deep the
                // copy goes.
                ret_val.m_world         = this.m_world.GetCopy();
            }


            return (ret_val);
        }

        #endregion
        #endregion
        #endregion
        #endregion
    }
}
