/*
 * Exposes one gear's stored levels, fade settings, addresses, group bytes, data-transfer registers
 * and scene levels as nullable properties, each tagged with a display name and a cID identifier
 * type so a grid or property view can list and edit them. Every getter reads the cached field in
 * m_gear.m_102 and yields null when no gear is bound. Every single-byte setter hands the new value
 * and an allowed range to SetPropertyValue. Only when that returns true does the setter read the
 * stored byte back, send it to the simulator through cSimulatorFramework.Simulator_SetValue for
 * gear m_gear.Number, and then call Invalidate. RandomAddress differs: it splits one int into
 * three byte fields and sends all three together in one call.
 */
using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitConstants.Probit.GearsDefines;
using PelvoLia.DataGridView;
using System.Collections.Generic;
using System.ComponentModel;

namespace ProbitBench.SimulatorFramework
{
    public partial class cGearPropertyAccessClass
    {
        /// <summary>
        /// The identifier type named in cID is the same type the setter constructs to carry the
        /// value to the simulator, so keep the two in step when adding or editing a property.
        /// </summary>
        [DisplayName("Power on level")]
        [cID(typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.POWER_ON_LEVEL))]
        public byte? PowerOnLevel
        {
            // Yields null in two cases: when no gear is bound, and when the cached field itself
            // holds no value.
            get { return m_gear != null ? m_gear.m_102.m_power_on_level : null; }
            set
            {
                // The field is passed by ref so SetPropertyValue can write straight into the
                // gear's cache, and the two bytes after the value are the bounds of the accepted
                // range, here the full byte 0x00 to 0xFF. A false result ends the setter at once,
                // so the simulator is not called and Invalidate does not run.
                if (m_gear == null || !SetPropertyValue(ref m_gear.m_102.m_power_on_level, value, 0x00, 0xFF)) return;

                // The session variable is passed by ref to Simulator_SetValue and is not read
                // again in this setter.
                cSessionResult session = null;

                // The byte sent on is read back from the field rather than taken from value, so
                // the simulator receives whatever SetPropertyValue actually stored.
                byte property_value = m_gear.m_102.m_power_on_level.Value;

                // Wraps the byte in its identifier object and sends it to the gear numbered
                // m_gear.Number.
                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.POWER_ON_LEVEL(property_value), ref session);

                // Invalidate comes after the simulator call, and every setter in this class keeps
                // that order.
                Invalidate();
            }
        }

        [DisplayName("System failure level")]
        [cID(typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.SYSTEM_FAILURE_LEVEL))]
        public byte? SystemFailureLevel
        {
            get { return m_gear != null ? m_gear.m_102.m_system_failure_level : null; }
            set
            {
                // Uses the same full 0x00 to 0xFF range as the power on level.
                if (m_gear == null || !SetPropertyValue(ref m_gear.m_102.m_system_failure_level, value, 0x00, 0xFF)) return;

                cSessionResult session = null;

                byte property_value = m_gear.m_102.m_system_failure_level.Value;

                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.SYSTEM_FAILURE_LEVEL(property_value), ref session);

                Invalidate();
            }
        }

        [DisplayName("Minimum level")]
        [cID(typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.MINIMUM_LEVEL))]
        public byte? MinimumLevel
        {
            get { return m_gear != null ? m_gear.m_102.m_minimum_level : null; }
            set
            {
                // The minimum and maximum levels are validated independently here; neither setter
                // compares its value against the other one.
                if (m_gear == null || !SetPropertyValue(ref m_gear.m_102.m_minimum_level, value, 0x00, 0xFF)) return;

                cSessionResult session = null;

                byte property_value = m_gear.m_102.m_minimum_level.Value;

                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.MINIMUM_LEVEL(property_value), ref session);

                Invalidate();
            }
        }

        [DisplayName("Maxiumum level")]
        [cID(typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.MAXIMUM_LEVEL))]
        public byte? MaximumLevel
        {
            get { return m_gear != null ? m_gear.m_102.m_maximum_level : null; }
            set
            {
                if (m_gear == null || !SetPropertyValue(ref m_gear.m_102.m_maximum_level, value, 0x00, 0xFF)) return;

                cSessionResult session = null;

                byte property_value = m_gear.m_102.m_maximum_level.Value;

                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.MAXIMUM_LEVEL(property_value), ref session);

                Invalidate();
            }
        }

        /// <summary>
        /// Unlike the levels above, this identifier comes from the cROM group rather than cNVM.
        /// </summary>
        [DisplayName("Physical minimum level")]
        [cID(typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cROM.PHYSICAL_MINIMUM_LEVEL))]
        public byte? PhysicalMinimumLevel
        {
            get { return m_gear != null ? m_gear.m_102.m_physical_minimum_level : null; }
            set
            {
                // The upper bound is 0xFE rather than 0xFF, so 0xFF lies outside the range passed
                // for this property.
                if (m_gear == null || !SetPropertyValue(ref m_gear.m_102.m_physical_minimum_level, value, 0x00, 0xFE)) return;

                cSessionResult session = null;

                byte property_value = m_gear.m_102.m_physical_minimum_level.Value;

                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__CONTROL_GEAR.cROM.PHYSICAL_MINIMUM_LEVEL(property_value), ref session);

                Invalidate();
            }
        }

        /// <summary>
        /// The second cID argument adds a conversion, CONVERT_BYTE_TO_FADE_RATE, to the attribute;
        /// the property itself still stores and sends the raw byte.
        /// </summary>
        [DisplayName("Fade rate")]
        [cID(typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.FADE_RATE), eConvertToValue.CONVERT_BYTE_TO_FADE_RATE)]
        public byte? FadeRate
        {
            get { return m_gear != null ? m_gear.m_102.m_fade_rate : null; }
            set
            {
                // The range 0x00 to 0x0F admits sixteen values, 0 to 15, so a value such as 0x10
                // falls outside it.
                if (m_gear == null || !SetPropertyValue(ref m_gear.m_102.m_fade_rate, value, 0x00, 0x0F)) return;

                cSessionResult session = null;

                byte property_value = m_gear.m_102.m_fade_rate.Value;

                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.FADE_RATE(property_value), ref session);

                Invalidate();
            }
        }

        /// <summary>
        /// Same shape as the fade rate, with its own conversion named in the attribute.
        /// </summary>
        [DisplayName("Fade time")]
        [cID(typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.FADE_TIME), eConvertToValue.CONVERT_BYTE_TO_FADE_TIME)]
        public byte? FadeTime
        {
            get { return m_gear != null ? m_gear.m_102.m_fade_time : null; }
            set
            {
                // Shares the fade rate's range of 0x00 to 0x0F.
                if (m_gear == null || !SetPropertyValue(ref m_gear.m_102.m_fade_time, value, 0x00, 0x0F)) return;

                cSessionResult session = null;

                byte property_value = m_gear.m_102.m_fade_time.Value;

                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.FADE_TIME(property_value), ref session);

                Invalidate();
            }
        }

        /// <summary>
        /// The short address takes a narrower range than the other byte properties, plus one extra
        /// value passed separately.
        /// </summary>
        [DisplayName("Short address")]
        [cID(typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.SHORT_ADDRESS))]
        public byte? ShortAddress
        {
            get { return m_gear != null ? m_gear.m_102.m_short_address : null; }
            set
            {
                // The range is 0x00 to 0x3F, which is 64 values, and a one-element array holding
                // 0xFF goes to SetPropertyValue as a further argument beside the range.
                if (m_gear == null || !SetPropertyValue(ref m_gear.m_102.m_short_address, value, 0x00, 0x3F, new byte[] { 0xFF })) return;

                cSessionResult session = null;

                byte property_value = m_gear.m_102.m_short_address.Value;

                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.SHORT_ADDRESS(property_value), ref session);

                Invalidate();
            }
        }

        /// <summary>
        /// Tagged with CONVERT_BYTE_TO_BINARY in the attribute. The stored and sent value is still
        /// a single byte covering the full range.
        /// </summary>
        [DisplayName("Group 0-7")]
        [cID(typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.GROUP_0_7), eConvertToValue.CONVERT_BYTE_TO_BINARY)]
        public byte? Group0_7
        {
            get { return m_gear != null ? m_gear.m_102.m_group_0_7 : null; }
            set
            {
                if (m_gear == null || !SetPropertyValue(ref m_gear.m_102.m_group_0_7, value, 0x00, 0xFF)) return;

                cSessionResult session = null;

                byte property_value = m_gear.m_102.m_group_0_7.Value;

                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.GROUP_0_7(property_value), ref session);

                Invalidate();
            }
        }

        /// <summary>
        /// Mirrors Group0_7 but uses its own field and identifier.
        /// </summary>
        [DisplayName("Group 8-15")]
        [cID(typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.GROUP_8_15), eConvertToValue.CONVERT_BYTE_TO_BINARY)]
        public byte? Group8_15
        {
            get { return m_gear != null ? m_gear.m_102.m_group_8_15 : null; }
            set
            {
                if (m_gear == null || !SetPropertyValue(ref m_gear.m_102.m_group_8_15, value, 0x00, 0xFF)) return;

                cSessionResult session = null;

                byte property_value = m_gear.m_102.m_group_8_15.Value;

                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.GROUP_8_15(property_value), ref session);

                Invalidate();
            }
        }

        /// <summary>
        /// DTR, DTR1 and DTR2 take their identifiers from the cRAM group, while the configuration
        /// values above use cNVM.
        /// </summary>
        [DisplayName("DTR")]
        [cID(typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.DTR))]
        public byte? DTR
        {
            get { return m_gear != null ? m_gear.m_102.m_dtr : null; }
            set
            {
                // Accepts the full 0x00 to 0xFF range, like DTR1 and DTR2 below.
                if (m_gear == null || !SetPropertyValue(ref m_gear.m_102.m_dtr, value, 0x00, 0xFF)) return;

                cSessionResult session = null;

                byte property_value = m_gear.m_102.m_dtr.Value;

                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.DTR(property_value), ref session);

                Invalidate();
            }
        }

        [DisplayName("DTR1")]
        [cID(typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.DTR1))]
        public byte? DTR1
        {
            get { return m_gear != null ? m_gear.m_102.m_dtr1 : null; }
            set
            {
                if (m_gear == null || !SetPropertyValue(ref m_gear.m_102.m_dtr1, value, 0x00, 0xFF)) return;

                cSessionResult session = null;

                byte property_value = m_gear.m_102.m_dtr1.Value;

                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.DTR1(property_value), ref session);

                Invalidate();
            }
        }

        [DisplayName("DTR2")]
        [cID(typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.DTR2))]
        public byte? DTR2
        {
            get { return m_gear != null ? m_gear.m_102.m_dtr2 : null; }
            set
            {
                if (m_gear == null || !SetPropertyValue(ref m_gear.m_102.m_dtr2, value, 0x00, 0xFF)) return;

                cSessionResult session = null;

                byte property_value = m_gear.m_102.m_dtr2.Value;

                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.DTR2(property_value), ref session);

                Invalidate();
            }
        }

        /// <summary>
        /// A single int built from three byte fields. Its cID names only the low-byte identifier
        /// and carries the CONVERT_TO_HEX6 conversion.
        /// </summary>
        [DisplayName("Random address")]
        [cID(typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.RANDOM_ADDRESS_L), eConvertToValue.CONVERT_TO_HEX6)]
        public int? RandomAddress
        {
            get
            {
                // Uses lifted nullable operators, so if any of the three bytes is null the whole
                // result is null. For example, h=0x12, m=0x34 and l=0x56 give 0x12<<16 | 0x34<<8 |
                // 0x56 = 0x123456.
                return m_gear != null
                     ? (((int?)m_gear.m_102.m_random_address_h << 16) | ((int?)m_gear.m_102.m_random_address_m << 8) | m_gear.m_102.m_random_address_l)
                     : null;
            }
            set
            {
                // A null value is ignored here and nothing is written. The single-byte setters
                // differ: they pass even a null value on to SetPropertyValue.
                if (m_gear != null && value.HasValue)
                {
                    // The shift and mask pick out bits 16 to 23. For 0x123456 this gives h=0x12,
                    // then m=0x34 and l=0x56 below. Bits above 23 are dropped, so 0x01123456
                    // splits into the same three bytes.
                    byte random_address_h = (byte)((value >> 16) & 0xFF);
                    byte random_address_m = (byte)((value >> 8) & 0xFF);
                    byte random_address_l = (byte)(value & 0xFF);

                    // Each byte is checked against the full range on its own. The result is
                    // combined with |= rather than ||, so all three calls run and store their byte
                    // even after an earlier call returned true.
                    bool modified = this.SetPropertyValue(ref m_gear.m_102.m_random_address_h, random_address_h, 0x00, 0xFF);
                    modified |= this.SetPropertyValue(ref m_gear.m_102.m_random_address_m, random_address_m, 0x00, 0xFF);
                    modified |= this.SetPropertyValue(ref m_gear.m_102.m_random_address_l, random_address_l, 0x00, 0xFF);

                    // The setter sends nothing unless at least one of the three bytes was stored.
                    if (modified)
                    {
                        cSessionResult session = null;

                        // All three bytes are read back from the cache, including any that did not
                        // change, so the simulator always receives the complete address.
                        byte random_address_h_value = m_gear.m_102.m_random_address_h.Value;
                        byte random_address_m_value = m_gear.m_102.m_random_address_m.Value;
                        byte random_address_l_value = m_gear.m_102.m_random_address_l.Value;

                        // CreateFromVariables collects the three identifier objects into one list
                        // in the order high, middle, low.
                        List<cGearData> data = cGearData.CreateFromVariables(new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.RANDOM_ADDRESS_H(random_address_h_value),
                                                                             new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.RANDOM_ADDRESS_M(random_address_m_value),
                                                                             new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.RANDOM_ADDRESS_L(random_address_l_value));

                        // This overload takes the list, so one call carries all three bytes
                        // instead of three separate single-byte calls.
                        cSimulatorFramework.Simulator_SetValue(m_gear.Number, data, ref session);

                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// The scene properties index m_scene_level by the scene number. The index, the
        /// SCENE_LEVEL_n identifier in the attribute and the one in the setter must all use the
        /// same n.
        /// </summary>
        [DisplayName("Scene 0")]
        [cID(typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_0))]
        public byte? Scene_0
        {
            // Indexes 0 to 6 are used in this class. The getter returns null when no gear is bound
            // or when that scene slot holds no value.
            get { return m_gear != null ? m_gear.m_102.m_scene_level[0] : null; }
            set
            {
                // The array element is passed by ref, so SetPropertyValue writes directly into
                // slot 0 of the cached scene array.
                if (m_gear == null || !SetPropertyValue(ref m_gear.m_102.m_scene_level[0], value, 0x00, 0xFF)) return;

                cSessionResult session = null;

                byte property_value = m_gear.m_102.m_scene_level[0].Value;

                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_0(property_value), ref session);

                Invalidate();
            }
        }

        [DisplayName("Scene 1")]
        [cID(typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_1))]
        public byte? Scene_1
        {
            get { return m_gear != null ? m_gear.m_102.m_scene_level[1] : null; }
            set
            {
                if (m_gear == null || !SetPropertyValue(ref m_gear.m_102.m_scene_level[1], value, 0x00, 0xFF)) return;

                cSessionResult session = null;

                byte property_value = m_gear.m_102.m_scene_level[1].Value;

                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_1(property_value), ref session);

                Invalidate();
            }
        }

        [DisplayName("Scene 2")]
        [cID(typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_2))]
        public byte? Scene_2
        {
            get { return m_gear != null ? m_gear.m_102.m_scene_level[2] : null; }
            set
            {
                // Slot 2 takes the full 0x00 to 0xFF range, like every other scene slot in this
                // class.
                if (m_gear == null || !SetPropertyValue(ref m_gear.m_102.m_scene_level[2], value, 0x00, 0xFF)) return;

                cSessionResult session = null;

                byte property_value = m_gear.m_102.m_scene_level[2].Value;

                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_2(property_value), ref session);

                Invalidate();
            }
        }

        [DisplayName("Scene 3")]
        [cID(typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_3))]
        public byte? Scene_3
        {
            get { return m_gear != null ? m_gear.m_102.m_scene_level[3] : null; }
            set
            {
                if (m_gear == null || !SetPropertyValue(ref m_gear.m_102.m_scene_level[3], value, 0x00, 0xFF)) return;

                cSessionResult session = null;

                byte property_value = m_gear.m_102.m_scene_level[3].Value;

                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_3(property_value), ref session);

                Invalidate();
            }
        }

        [DisplayName("Scene 4")]
        [cID(typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_4))]
        public byte? Scene_4
        {
            get { return m_gear != null ? m_gear.m_102.m_scene_level[4] : null; }
            set
            {
                if (m_gear == null || !SetPropertyValue(ref m_gear.m_102.m_scene_level[4], value, 0x00, 0xFF)) return;

                cSessionResult session = null;

                byte property_value = m_gear.m_102.m_scene_level[4].Value;

                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_4(property_value), ref session);

                Invalidate();
            }
        }

        [DisplayName("Scene 5")]
        [cID(typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_5))]
        public byte? Scene_5
        {
            get { return m_gear != null ? m_gear.m_102.m_scene_level[5] : null; }
            set
            {
                // Slot 5 follows the same check, read back, send and invalidate sequence as the
                // other scenes.
                if (m_gear == null || !SetPropertyValue(ref m_gear.m_102.m_scene_level[5], value, 0x00, 0xFF)) return;

                cSessionResult session = null;

                byte property_value = m_gear.m_102.m_scene_level[5].Value;

                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_5(property_value), ref session);

                Invalidate();
            }
        }

        [DisplayName("Scene 6")]
        [cID(typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_6))]
        public byte? Scene_6
        {
            get { return m_gear != null ? m_gear.m_102.m_scene_level[6] : null; }
            set
            {
                // The last scene here uses slot 6 and the SCENE_LEVEL_6 identifier; a new scene
                // property would repeat this shape with the next index and identifier.
                if (m_gear == null || !SetPropertyValue(ref m_gear.m_102.m_scene_level[6], value, 0x00, 0xFF)) return;

                cSessionResult session = null;

                byte property_value = m_gear.m_102.m_scene_level[6].Value;

                cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_6(property_value), ref session);

                Invalidate();
            }
        }
    }
}
