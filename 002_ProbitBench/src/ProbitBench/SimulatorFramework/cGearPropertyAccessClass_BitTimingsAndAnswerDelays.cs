/*
 * Exposes one simulated gear's bit timings, answer delays and arc power levels as nullable
 * properties, each backed by a field of m_gear. Every getter returns the stored field, or null
 * when no gear is attached. Every setter follows the same order: check that a gear is attached,
 * pass the field by ref with a lower and upper bound to SetPropertyValue, and only on a true
 * result read the stored value back. It then sends that value under m_gear.Number to
 * cSimulatorFramework.Simulator_SetValue, wrapped in the matching data-enum type, and finally
 * calls Invalidate. The bit timings share one array, m_gear.m_gear_bit_timings, at slots 2 to 21,
 * while the answer delays and arc power levels each have their own field.
 */
using System;

using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitConstants.Probit.GearsDefines;

namespace ProbitBench.SimulatorFramework
{
    public partial class cGearPropertyAccessClass
    {
        #region Gear Bit Timings

        /// <summary>
        /// The bit timing properties map to array slots in descending bit order. Databit7A uses
        /// slot 2 and Databit7B slot 3, and each lower data bit takes the next two slots, so
        /// Databit0B ends at 17 and the four stop bits fill 18 to 21. Each slot number matches the
        /// suffix of the enum type in the property's attribute and in its setter, so
        /// GEAR_BIT_TIMING_2 goes with index 2.
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_2), PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS), System.ComponentModel.DisplayName("Databit 7A")]
        public UInt16? Databit7A
        {
            get
            {
                // The slot is a local literal written separately in getter and setter; changing
                // one without the other makes the property read one slot and write another.
                int index = 2;
                // A null result means either that no gear is attached or that the slot itself
                // holds no value; callers cannot tell these two cases apart from this getter.
                if (m_gear != null) return m_gear.m_gear_bit_timings[index];
                else return null;
            }
            set
            {
                int index = 2;
                // With no gear attached, the assignment is dropped without error. Otherwise
                // SetPropertyValue gets slot 2 by ref, the new value and the bounds 1 and 1000,
                // and the block below runs only when it returns true, so a false result leaves the
                // simulator and the display untouched.
                if (m_gear != null) if (SetPropertyValue(ref m_gear.m_gear_bit_timings[index], value, 1, 1000))
                    {
                        // mResult starts as null and is passed by ref to Simulator_SetValue; this
                        // setter does not read it afterwards.
                        cSessionResult mResult = null;
                        // Reads the stored slot rather than the incoming value, so what is sent is
                        // whatever SetPropertyValue left in the array. Because .Value is used, the
                        // slot must hold a value whenever SetPropertyValue returns true, or an
                        // InvalidOperationException is thrown here.
                        UInt16 l_value = m_gear.m_gear_bit_timings[index].Value;
                        // The value is wrapped in the enum type whose suffix matches the slot and
                        // addressed by m_gear.Number; pairing slot 2 with any other
                        // GEAR_BIT_TIMING type would send it under the wrong timing.
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_2(l_value), ref mResult);
                        // Runs last, only after both the local store and the send have happened.
                        Invalidate();
                    }
            }
        }

        /// <summary>
        /// Slot 3 is the B partner of Databit7A's slot 2. Setting this to 500 with a gear attached
        /// calls SetPropertyValue on slot 3 with bounds 1 and 1000. On true, slot 3's stored value
        /// goes out as GEAR_BIT_TIMING_3.
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_3), PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS), System.ComponentModel.DisplayName("Databit 7B")]
        public UInt16? Databit7B
        {
            get
            {
                int index = 3;
                // Reads slot 3; it uses the same null rule as every bit timing getter in this
                // file.
                if (m_gear != null) return m_gear.m_gear_bit_timings[index];
                else return null;
            }
            set
            {
                int index = 3;
                // Same bounds of 1 and 1000 as every other bit timing setter, so a range change
                // has to be repeated in all twenty of them.
                if (m_gear != null) if (SetPropertyValue(ref m_gear.m_gear_bit_timings[index], value, 1, 1000))
                    {
                        cSessionResult mResult = null;
                        UInt16 l_value = m_gear.m_gear_bit_timings[index].Value;
                        // GEAR_BIT_TIMING_3 matches index 3 above.
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_3(l_value), ref mResult);
                        Invalidate();
                    }
            }
        }

        /// <summary>
        /// Databit6A starts the second data bit pair at slot 4, two slots after Databit7A,
        /// following the rule that bit n's A slot is 2 + 2 × (7 − n).
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_4), PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS), System.ComponentModel.DisplayName("Databit 6A")]
        public UInt16? Databit6A
        {
            get
            {
                int index = 4;
                if (m_gear != null) return m_gear.m_gear_bit_timings[index];
                else return null;
            }
            set
            {
                int index = 4;
                if (m_gear != null) if (SetPropertyValue(ref m_gear.m_gear_bit_timings[index], value, 1, 1000))
                    {
                        cSessionResult mResult = null;
                        UInt16 l_value = m_gear.m_gear_bit_timings[index].Value;
                        // Index 4 and GEAR_BIT_TIMING_4 must change together.
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_4(l_value), ref mResult);
                        Invalidate();
                    }
            }
        }

        /// <summary>
        /// Databit6B uses slot 5, the odd slot after its A partner, as each B timing does.
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_5), PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS), System.ComponentModel.DisplayName("Databit 6B")]
        public UInt16? Databit6B
        {
            get
            {
                int index = 5;
                if (m_gear != null) return m_gear.m_gear_bit_timings[index];
                else return null;
            }
            set
            {
                int index = 5;
                if (m_gear != null) if (SetPropertyValue(ref m_gear.m_gear_bit_timings[index], value, 1, 1000))
                    {
                        cSessionResult mResult = null;
                        UInt16 l_value = m_gear.m_gear_bit_timings[index].Value;
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_5(l_value), ref mResult);
                        Invalidate();
                    }
            }
        }

        /// <summary>
        /// Databit5A uses slot 6; by the rule above, 2 + 2 × (7 − 5) = 6.
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_6), PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS), System.ComponentModel.DisplayName("Databit 5A")]
        public UInt16? Databit5A
        {
            get
            {
                int index = 6;
                if (m_gear != null) return m_gear.m_gear_bit_timings[index];
                else return null;
            }
            set
            {
                int index = 6;
                if (m_gear != null) if (SetPropertyValue(ref m_gear.m_gear_bit_timings[index], value, 1, 1000))
                    {
                        cSessionResult mResult = null;
                        UInt16 l_value = m_gear.m_gear_bit_timings[index].Value;
                        // Sent only after SetPropertyValue returned true for slot 6.
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_6(l_value), ref mResult);
                        Invalidate();
                    }
            }
        }


        /// <summary>
        /// Databit5B uses slot 7.
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_7), PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS), System.ComponentModel.DisplayName("Databit 5B")]
        public UInt16? Databit5B
        {
            get
            {
                int index = 7;
                if (m_gear != null) return m_gear.m_gear_bit_timings[index];
                else return null;
            }
            set
            {
                int index = 7;
                if (m_gear != null) if (SetPropertyValue(ref m_gear.m_gear_bit_timings[index], value, 1, 1000))
                    {
                        cSessionResult mResult = null;
                        UInt16 l_value = m_gear.m_gear_bit_timings[index].Value;
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_7(l_value), ref mResult);
                        Invalidate();
                    }
            }
        }

        /// <summary>
        /// Databit4A uses slot 8 = 2 + 2 × 3.
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_8), PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS), System.ComponentModel.DisplayName("Databit 4A")]
        public UInt16? Databit4A
        {
            get
            {
                int index = 8;
                if (m_gear != null) return m_gear.m_gear_bit_timings[index];
                else return null;
            }
            set
            {
                int index = 8;
                // With m_gear null, the whole nested if is skipped and nothing is stored, sent or
                // invalidated.
                if (m_gear != null) if (SetPropertyValue(ref m_gear.m_gear_bit_timings[index], value, 1, 1000))
                    {
                        cSessionResult mResult = null;
                        UInt16 l_value = m_gear.m_gear_bit_timings[index].Value;
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_8(l_value), ref mResult);
                        Invalidate();
                    }
            }
        }

        /// <summary>
        /// Databit4B uses slot 9.
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_9), PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS), System.ComponentModel.DisplayName("Databit 4B")]
        public UInt16? Databit4B
        {
            get
            {
                int index = 9;
                if (m_gear != null) return m_gear.m_gear_bit_timings[index];
                else return null;
            }
            set
            {
                int index = 9;
                if (m_gear != null) if (SetPropertyValue(ref m_gear.m_gear_bit_timings[index], value, 1, 1000))
                    {
                        cSessionResult mResult = null;
                        UInt16 l_value = m_gear.m_gear_bit_timings[index].Value;
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_9(l_value), ref mResult);
                        Invalidate();
                    }
            }
        }

        /// <summary>
        /// Databit3A uses slot 10 = 2 + 2 × 4; its value is sent as GEAR_BIT_TIMING_10.
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_10), PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS), System.ComponentModel.DisplayName("Databit 3A")]
        public UInt16? Databit3A
        {
            get
            {
                int index = 10;
                if (m_gear != null) return m_gear.m_gear_bit_timings[index];
                else return null;
            }
            set
            {
                int index = 10;
                if (m_gear != null) if (SetPropertyValue(ref m_gear.m_gear_bit_timings[index], value, 1, 1000))
                    {
                        cSessionResult mResult = null;
                        UInt16 l_value = m_gear.m_gear_bit_timings[index].Value;
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_10(l_value), ref mResult);
                        Invalidate();
                    }
            }
        }


        /// <summary>
        /// Databit3B uses slot 11.
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_11), PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS), System.ComponentModel.DisplayName("Databit 3B")]
        public UInt16? Databit3B
        {
            get
            {
                int index = 11;
                if (m_gear != null) return m_gear.m_gear_bit_timings[index];
                else return null;
            }
            set
            {
                int index = 11;
                if (m_gear != null) if (SetPropertyValue(ref m_gear.m_gear_bit_timings[index], value, 1, 1000))
                    {
                        cSessionResult mResult = null;
                        UInt16 l_value = m_gear.m_gear_bit_timings[index].Value;
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_11(l_value), ref mResult);
                        Invalidate();
                    }
            }
        }

        /// <summary>
        /// Databit2A uses slot 12 = 2 + 2 × 5.
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_12), PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS), System.ComponentModel.DisplayName("Databit 2A")]
        public UInt16? Databit2A
        {
            get
            {
                int index = 12;
                if (m_gear != null) return m_gear.m_gear_bit_timings[index];
                else return null;
            }
            set
            {
                int index = 12;
                if (m_gear != null) if (SetPropertyValue(ref m_gear.m_gear_bit_timings[index], value, 1, 1000))
                    {
                        cSessionResult mResult = null;
                        UInt16 l_value = m_gear.m_gear_bit_timings[index].Value;
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_12(l_value), ref mResult);
                        Invalidate();
                    }
            }
        }

        /// <summary>
        /// Databit2B uses slot 13.
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_13), PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS), System.ComponentModel.DisplayName("Databit 2B")]
        public UInt16? Databit2B
        {
            get
            {
                int index = 13;
                if (m_gear != null) return m_gear.m_gear_bit_timings[index];
                else return null;
            }
            set
            {
                int index = 13;
                if (m_gear != null) if (SetPropertyValue(ref m_gear.m_gear_bit_timings[index], value, 1, 1000))
                    {
                        cSessionResult mResult = null;
                        UInt16 l_value = m_gear.m_gear_bit_timings[index].Value;
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_13(l_value), ref mResult);
                        Invalidate();
                    }
            }
        }

        /// <summary>
        /// Databit1A uses slot 14 = 2 + 2 × 6.
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_14), PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS), System.ComponentModel.DisplayName("Databit 1A")]
        public UInt16? Databit1A
        {
            get
            {
                int index = 14;
                if (m_gear != null) return m_gear.m_gear_bit_timings[index];
                else return null;
            }
            set
            {
                int index = 14;
                if (m_gear != null) if (SetPropertyValue(ref m_gear.m_gear_bit_timings[index], value, 1, 1000))
                    {
                        cSessionResult mResult = null;
                        UInt16 l_value = m_gear.m_gear_bit_timings[index].Value;
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_14(l_value), ref mResult);
                        Invalidate();
                    }
            }
        }


        /// <summary>
        /// Databit1B uses slot 15.
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_15), PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS), System.ComponentModel.DisplayName("Databit 1B")]
        public UInt16? Databit1B
        {
            get
            {
                int index = 15;
                if (m_gear != null) return m_gear.m_gear_bit_timings[index];
                else return null;
            }
            set
            {
                int index = 15;
                if (m_gear != null) if (SetPropertyValue(ref m_gear.m_gear_bit_timings[index], value, 1, 1000))
                    {
                        cSessionResult mResult = null;
                        UInt16 l_value = m_gear.m_gear_bit_timings[index].Value;
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_15(l_value), ref mResult);
                        Invalidate();
                    }
            }
        }

        /// <summary>
        /// Databit0A uses slot 16 = 2 + 2 × 7, the last data bit slot.
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_16), PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS), System.ComponentModel.DisplayName("Databit 0A")]
        public UInt16? Databit0A
        {
            get
            {
                int index = 16;
                if (m_gear != null) return m_gear.m_gear_bit_timings[index];
                else return null;
            }
            set
            {
                int index = 16;
                // Like the other slots, slot 16 is written in place through the ref argument, so
                // the array element is what changes.
                if (m_gear != null) if (SetPropertyValue(ref m_gear.m_gear_bit_timings[index], value, 1, 1000))
                    {
                        cSessionResult mResult = null;
                        UInt16 l_value = m_gear.m_gear_bit_timings[index].Value;
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_16(l_value), ref mResult);
                        Invalidate();
                    }
            }
        }


        /// <summary>
        /// Databit0B uses slot 17, the final data bit slot before the stop bits.
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_17), PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS), System.ComponentModel.DisplayName("Databit 0B")]
        public UInt16? Databit0B
        {
            get
            {
                int index = 17;
                if (m_gear != null) return m_gear.m_gear_bit_timings[index];
                else return null;
            }
            set
            {
                int index = 17;
                if (m_gear != null) if (SetPropertyValue(ref m_gear.m_gear_bit_timings[index], value, 1, 1000))
                    {
                        cSessionResult mResult = null;
                        UInt16 l_value = m_gear.m_gear_bit_timings[index].Value;
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_17(l_value), ref mResult);
                        Invalidate();
                    }
            }
        }


        /// <summary>
        /// The stop bits break the A/B pairing: StopbitA to StopbitD take four consecutive slots,
        /// 18 to 21, the highest index used in this file.
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_18), PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS), System.ComponentModel.DisplayName("Stopbit A")]
        public UInt16? StopbitA
        {
            get
            {
                int index = 18;
                if (m_gear != null) return m_gear.m_gear_bit_timings[index];
                else return null;
            }
            set
            {
                int index = 18;
                // Stop bit timings use the same bounds of 1 and 1000 as the data bits.
                if (m_gear != null) if (SetPropertyValue(ref m_gear.m_gear_bit_timings[index], value, 1, 1000))
                    {
                        cSessionResult mResult = null;
                        UInt16 l_value = m_gear.m_gear_bit_timings[index].Value;
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_18(l_value), ref mResult);
                        Invalidate();
                    }
            }
        }

        /// <summary>
        /// StopbitB uses slot 19.
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_19), PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS), System.ComponentModel.DisplayName("Stopbit B")]
        public UInt16? StopbitB
        {
            get
            {
                int index = 19;
                if (m_gear != null) return m_gear.m_gear_bit_timings[index];
                else return null;
            }
            set
            {
                int index = 19;
                if (m_gear != null) if (SetPropertyValue(ref m_gear.m_gear_bit_timings[index], value, 1, 1000))
                    {
                        cSessionResult mResult = null;
                        UInt16 l_value = m_gear.m_gear_bit_timings[index].Value;
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_19(l_value), ref mResult);
                        Invalidate();
                    }
            }
        }

        /// <summary>
        /// StopbitC uses slot 20.
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_20), PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS), System.ComponentModel.DisplayName("Stopbit C")]
        public UInt16? StopbitC
        {
            get
            {
                int index = 20;
                if (m_gear != null) return m_gear.m_gear_bit_timings[index];
                else return null;
            }
            set
            {
                int index = 20;
                if (m_gear != null) if (SetPropertyValue(ref m_gear.m_gear_bit_timings[index], value, 1, 1000))
                    {
                        cSessionResult mResult = null;
                        UInt16 l_value = m_gear.m_gear_bit_timings[index].Value;
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_20(l_value), ref mResult);
                        Invalidate();
                    }
            }
        }

        /// <summary>
        /// StopbitD uses slot 21, the last bit timing slot this class exposes.
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_21), PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS), System.ComponentModel.DisplayName("Stopbit D")]
        public UInt16? StopbitD
        {
            get
            {
                int index = 21;
                if (m_gear != null) return m_gear.m_gear_bit_timings[index];
                else return null;
            }
            set
            {
                int index = 21;
                if (m_gear != null) if (SetPropertyValue(ref m_gear.m_gear_bit_timings[index], value, 1, 1000))
                    {
                        cSessionResult mResult = null;
                        UInt16 l_value = m_gear.m_gear_bit_timings[index].Value;
                        // Sent as GEAR_BIT_TIMING_21 to match slot 21.
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__TIMINGS.cInternal.GEAR_BIT_TIMING_21(l_value), ref mResult);
                        Invalidate();
                    }
            }
        }
        #endregion Gear Bit Timings

        #region Gear Answer Delays
        /// <summary>
        /// The answer delays keep their own fields instead of using the timing array, so no index
        /// is involved. They use the same microsecond conversion mode as the bit timings.
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__TIMINGS.cInternal.MIN_GEAR_ANSWER_DELAY), PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS), System.ComponentModel.DisplayName("Minimum answer delay")]
        public UInt16? MinAnswerDelay
        {
            get
            {
                // Returns m_min_gear_answer_delay directly; as with the other getters, null covers
                // both the no-gear case and an empty field.
                if (m_gear != null) return m_gear.m_min_gear_answer_delay;
                else return null;
            }
            set
            {
                // The bounds here are 1 and 65535. The upper bound equals UInt16's maximum, so for
                // this type it limits nothing, and only zero falls outside.
                if (m_gear != null)
                    if (SetPropertyValue(ref m_gear.m_min_gear_answer_delay, value, 1, 65535))
                    {
                        cSessionResult mResult = null;
                        // Read back from the field after SetPropertyValue succeeds, so the sent
                        // value is the stored one.
                        ushort l_value = m_gear.m_min_gear_answer_delay.Value;
                        // Sent as MIN_GEAR_ANSWER_DELAY through the same timing data group as the
                        // bit timings.
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__TIMINGS.cInternal.MIN_GEAR_ANSWER_DELAY(l_value), ref mResult);
                        Invalidate();

                    }
            }
        }

        /// <summary>
        /// MaxAnswerDelay mirrors MinAnswerDelay on its own field. The two are stored and sent
        /// independently, and this setter does not compare them.
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__TIMINGS.cInternal.MAX_GEAR_ANSWER_DELAY), PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS), System.ComponentModel.DisplayName("Maximum answer delay")]
        public UInt16? MaxAnswerDelay
        {
            get
            {
                if (m_gear != null) return m_gear.m_max_gear_answer_delay;
                else return null;
            }
            set
            {
                // Uses the same 1 to 65535 bounds as the minimum delay.
                if (m_gear != null)
                    if (SetPropertyValue(ref m_gear.m_max_gear_answer_delay, value, 1, 65535))
                    {
                        cSessionResult mResult = null;
                        ushort l_value = m_gear.m_max_gear_answer_delay.Value;
                        // Sent as MAX_GEAR_ANSWER_DELAY, addressed by the same gear number.
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__TIMINGS.cInternal.MAX_GEAR_ANSWER_DELAY(l_value), ref mResult);
                        Invalidate();
                    }
            }
        }
        #endregion Gear Answer Delays

        #region 101-102 Control Gear Properties
        #region NVM
        /// <summary>
        /// MostRecentArcPowerLevel is the only property here with neither a cID nor a DisplayName
        /// attribute. Its field lives under m_gear.m_102 rather than directly on m_gear.
        /// </summary>
        public byte? MostRecentArcPowerLevel
        {
            get
            {
                if (m_gear != null) return m_gear.m_102.m_most_recent_arc_power_level;
                else return null;
            }
            set
            {
                // The bounds are 0 and 254, so zero is passed as the lower bound where the timings
                // pass 1, and the upper bound sits one below the byte maximum of 255.
                if (m_gear != null)
                    if (SetPropertyValue(ref m_gear.m_102.m_most_recent_arc_power_level, value, 0, 254))
                    {
                        cSessionResult mResult = null;
                        // Taken from the stored field after a true result, like the timing
                        // setters; the field must hold a value at this point for .Value to
                        // succeed.
                        Byte l_value = m_gear.m_102.m_most_recent_arc_power_level.Value;
                        // This and ArcPowerLevel below write through the level segment (cLevel) of
                        // the control-gear data, where the model reads both. The two properties are
                        // stored and sent separately.
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__CONTROL_GEAR.cLevel.MOST_RECENT_ARC_POWER_LEVEL(l_value), ref mResult);
                        // As elsewhere, this runs only after the value has been stored and sent.
                        Invalidate();
                    }
            }
        }
        #endregion NVM

        #region RAM
        /// <summary>
        /// ArcPowerLevel's cID has no conversion mode, unlike the timing properties, which all pass
        /// CONVERT_TO_MICRO_SECONDS.
        /// </summary>
        [PelvoLia.DataGridView.cID(typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cLevel.ARC_POWER_LEVEL)), System.ComponentModel.DisplayName("Arc power level")]
        public byte? ArcPowerLevel
        {
            get
            {
                // Reads m_gear.m_102.m_arc_power_level, a separate field from the most recent arc
                // power level above.
                if (m_gear != null) return m_gear.m_102.m_arc_power_level;
                else return null;
            }
            set
            {
                // Uses the same bounds of 0 and 254 as MostRecentArcPowerLevel.
                if (m_gear != null)
                    if (SetPropertyValue(ref m_gear.m_102.m_arc_power_level, value, 0, 254))
                    {
                        cSessionResult mResult = null;
                        Byte l_value = m_gear.m_102.m_arc_power_level.Value;
                        // Sent through cLevel as ARC_POWER_LEVEL, with the stored byte read back
                        // first.
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__CONTROL_GEAR.cLevel.ARC_POWER_LEVEL(l_value), ref mResult);
                        // Invalidated only when SetPropertyValue returned true and the value was
                        // sent.
                        Invalidate();
                    }
            }
        }
        #endregion RAM
        #endregion 101-102 Control Gear Properties
    }
}
