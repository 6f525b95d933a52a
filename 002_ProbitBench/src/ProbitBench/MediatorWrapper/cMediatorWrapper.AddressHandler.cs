/*
 * Drives up to four WinForms combo boxes so a user can pick a target address for the one frame
 * mode fixed at construction. There is a first layer and a second layer, each with an address-type
 * box and an address-value box, and the handler keeps the matching cAddressInformation object up
 * to date. Building a list clears it and then sets SelectedIndex, which raises
 * SelectedIndexChanged, so each build sets off a cascade: first-layer type, then first-layer value
 * and second-layer type, then second-layer value. Each handler in that cascade writes into the
 * current address object and into a per-mode memory of the last choices. Whether any address is
 * offered comes from the command meta info or, when there is none, from a separate flag. Each
 * handled box change, and each global address change reported by the mediator that the current
 * selection defers to, ends in the address-changed callback, while the GetCurrentSelectedAddress
 * methods hand out the live address object.
 */
using System;
using System.Windows.Forms;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.DALI.Helper2;
using SupportLibrary.Delegates;

namespace ProbitBench.MediatorWrapper
{
    /// <summary>
    /// Each instance serves a single frame mode for its whole life, because m_frame_modus is only
    /// assigned in the constructor. The six sets of address object, meta info and memory exist side
    /// by side, but the builders and handlers only ever read and write the set that belongs to that
    /// mode, and the meta setters ignore meta for any other mode.
    /// </summary>
    internal class cAddressHandler
    {
        /// <summary>
        /// Selects which address object, meta info, memory record and list contents the handler
        /// works with. In the list builders and event handlers COMMAND_102 has no case of its own
        /// and is served by the default branch, which works on the fields ending in 2. Only
        /// AddressingAllowed, the getters and the meta setters name it explicitly.
        /// </summary>
        public enum eFrameModus
        {
            COMMAND_102,
            DEVICE_COMMAND_103,
            INSTANCE_COMMAND_103,
            FEATURE_COMMAND_103,
            EVENT_103,
            COMMAND_105
        }

        /// <summary>
        /// First half of an event address as picked in the first-layer type box. VALUE has no
        /// display string, so it stands for "use global" or for no choice at all. SHORT_ADDRESS is
        /// the first member, so it is the value an unset field of this type starts with.
        /// </summary>
        private enum eEventAddressTypeFirstPart
        {
            SHORT_ADDRESS,
            GROUP_ADDRESS,
            INSTANCE_GROUPS,
            INSTANCE_TYPES,
            VALUE
        }

        /// <summary>
        /// Second half of an event address, picked in the second-layer type box. VALUE again means
        /// no choice, and INSTANCE_NUMBERS, as the first member, is the value an unset field of
        /// this type starts with.
        /// </summary>
        private enum eEventAddressTypeSecondPart
        {
            INSTANCE_NUMBERS,
            INSTANCE_TYPES,
            VALUE
        }

        /// <summary>
        /// Remembers the last selections made in COMMAND_102 so that a rebuilt list can restore
        /// them. The initial USE_GLOBAL has no display string, which GetIndex cannot find, so the
        /// first build selects index 0: "use global" when that entry is offered, otherwise
        /// "broadcast".
        /// </summary>
        private class cLastSelected2
        {
            public eDeviceAddressType m_device_address_type = eDeviceAddressType.USE_GLOBAL;
            /// <summary>
            /// Holds indices into a 16-entry group list and a 64-entry short-address list. They are
            /// only written from the SelectedIndex of those same lists, so they are always in range
            /// when they are written back as a selection.
            /// </summary>
            public int m_group_address;
            public int m_short_address;
        }
        
        /// <summary>
        /// Same memory for DEVICE_COMMAND_103. Here the group index comes from a 32-entry list
        /// instead of a 16-entry one.
        /// </summary>
        private class cLastSelected3
        {
            public eDeviceAddressType m_device_address_type = eDeviceAddressType.USE_GLOBAL;
            public int m_group_address;
            public int m_short_address;
        }
        
        /// <summary>
        /// Memory for INSTANCE_COMMAND_103. Instance number, instance group and instance type each
        /// have their own field, so switching the second-layer type between them restores the value
        /// last chosen for that type rather than carrying one value across.
        /// </summary>
        private class cLastSelected4
        {
            public eDeviceAddressType m_device_address_type = eDeviceAddressType.USE_GLOBAL;
            /// <summary>
            /// Only written in the branch of SecondLayerAddressTypeChanged that reads the box. An
            /// unparsable entry stores its fallback here too, while the branches for a global
            /// device part or for disabled addressing leave this field untouched.
            /// </summary>
            public eInstanceAddressType m_instance_address_type;
            public int m_group_address;
            public int m_short_address;
            public int m_instance_number;
            public int m_instance_group;
            public int m_instance_type;
        }
        
        /// <summary>
        /// Memory for FEATURE_COMMAND_103, laid out like cLastSelected4. It keeps one remembered
        /// value for each of the three feature levels that take a number.
        /// </summary>
        private class cLastSelected5
        {
            public eDeviceAddressType m_device_address_type = eDeviceAddressType.USE_GLOBAL;
            public eFeatureAddressType m_feature_address_type;
            public int m_group_address;
            public int m_short_address;
            public int m_feature_instance_number;
            public int m_feature_instance_group;
            public int m_feature_instance_type;
        }
        
        /// <summary>
        /// Memory for EVENT_103. The first part keeps one value for each first-layer choice (short
        /// address, group address, instance group, instance type) and the second part one for each
        /// second-layer choice, so each list restores what it last showed for that choice.
        /// </summary>
        private class cLastSelected6
        {
            /// <summary>
            /// Both parts start at VALUE, whose empty display string makes GetIndex fall back to
            /// index 0 on the first build.
            /// </summary>
            public eEventAddressTypeFirstPart m_event_address_type_first = eEventAddressTypeFirstPart.VALUE;
            public eEventAddressTypeSecondPart m_event_address_type_second = eEventAddressTypeSecondPart.VALUE;
            public int m_group_address;
            public int m_short_address;
            public int m_instance_group_1;
            public int m_instance_type_1;
            public int m_instance_number;
            public int m_instance_type;
        }

        /// <summary>
        /// Memory for COMMAND_105. Control gear and control device keep separate short addresses,
        /// so switching between the two families restores the last short address of each.
        /// </summary>
        private class cLastSelected7
        {
            public eDevice105AddressType m_device_address_type = eDevice105AddressType.USE_GLOBAL;
            public int m_short_address_cg;
            public int m_short_address_cd;
        }

        /// <summary>
        /// These memory objects are created once and never replaced; the handlers change their
        /// fields as selections change.
        /// </summary>
        private readonly cLastSelected2 m_last_2 = new cLastSelected2();
        private readonly cLastSelected3 m_last_3 = new cLastSelected3();
        private readonly cLastSelected4 m_last_4 = new cLastSelected4();
        private readonly cLastSelected5 m_last_5 = new cLastSelected5();
        private readonly cLastSelected6 m_last_6 = new cLastSelected6();
        private readonly cLastSelected7 m_last_7 = new cLastSelected7();

        /// <summary>
        /// Chosen at construction. It decides the branch taken by every switch in the class.
        /// </summary>
        private eFrameModus m_frame_modus;

        /// <summary>
        /// Fallback for AddressingAllowed when the current mode has no meta info. It starts false,
        /// so until SetAllowAddressingWithoutMeta(true) is called or a meta arrives, every box
        /// shows a disabled "-".
        /// </summary>
        private bool m_allow_addressing_without_meta;
        /// <summary>
        /// While false, every builder and box handler, and GlobalAddressChangedCallback, returns at
        /// once. The boxes then keep their last content, and selections are neither stored nor
        /// reported. The getters do not consult this flag.
        /// </summary>
        private bool m_active = true;
        /// <summary>
        /// Controls three things: whether "use global" is offered, which marker an unparsable or
        /// disabled selection falls back to (the global marker or a broadcast), and whether Init
        /// registers for global address changes at all.
        /// </summary>
        private bool m_use_global = true;

        /// <summary>
        /// Used only by Init, to register for global address notifications.
        /// </summary>
        private cMediatorWrapper m_mediator_wrapper;

        /// <summary>
        /// The getters return these address objects themselves, so a caller holding one sees later
        /// selections applied to it. Each starts on the global marker (USE_GLOBAL, or VALUE for
        /// events) even when m_use_global is false, and keeps it until the first-layer handler
        /// runs.
        /// </summary>
        private cAddressInformation2 m_current_address_2 = new cAddressInformation2(eDeviceAddressType.USE_GLOBAL, null);

        /// <summary>
        /// Set only through SetCurrentCommandMeta2. Null means there is no meta, and
        /// AddressingAllowed then falls back to m_allow_addressing_without_meta.
        /// </summary>
        private cDALICommand2MetaInfo m_current_meta_2;

        private cAddressInformation3 m_current_address_3 = new cAddressInformation3(eDeviceAddressType.USE_GLOBAL, null);

        private cDALICommand3MetaInfo m_current_meta_3;

        /// <summary>
        /// Starts with instance broadcast and no instance value as its second layer.
        /// </summary>
        private cAddressInformation4 m_current_address_4 = new cAddressInformation4(eDeviceAddressType.USE_GLOBAL, null, eInstanceAddressType.INSTANCE_BROADCAST, null);

        private cDALICommand4MetaInfo m_current_meta_4;

        private cAddressInformation5 m_current_address_5 = new cAddressInformation5(eDeviceAddressType.USE_GLOBAL, null, eFeatureAddressType.FEATURE_BROADCAST, null);

        private cDALICommand5MetaInfo m_current_meta_5;

        /// <summary>
        /// Its combined type is derived from the two part fields below by GetEventAddressFromParts.
        /// Its two value slots are filled by the first-layer and second-layer value handlers.
        /// </summary>
        private cAddressInformation6 m_current_address_6 = new cAddressInformation6(eEventAddressType.VALUE, null, null);

        /// <summary>
        /// Kept apart from m_current_address_6 because the combined type cannot be split back into
        /// its two halves. Without an initializer the parts start as SHORT_ADDRESS and
        /// INSTANCE_NUMBERS while the combined type reads VALUE, until a handler recomputes the
        /// combination.
        /// </summary>
        private eEventAddressTypeFirstPart m_current_address_6_first_part;

        private eEventAddressTypeSecondPart m_current_address_6_second_part;

        private cDALICommand6MetaInfo m_current_meta_6;

        private cAddressInformation7 m_current_address_7 = new cAddressInformation7(eDevice105AddressType.USE_GLOBAL, null);

        private cDALICommand7MetaInfo m_current_meta_7;

        /// <summary>
        /// Any of the four boxes may be null. Each builder and each handler first checks the box it
        /// works on and does nothing when that box is missing.
        /// </summary>
        private readonly ComboBox m_box_first_layer_address_type;
        private readonly ComboBox m_box_first_layer_address_value;

        private readonly ComboBox m_box_second_layer_address_type;
        private readonly ComboBox m_box_second_layer_address_value;

        /// <summary>
        /// May be null; every call site checks it before invoking.
        /// </summary>
        private readonly dVoidMethod m_address_changed_callback;

        public cAddressHandler(cMediatorWrapper mediator_wrapper, bool active, eFrameModus frame_modus, bool use_global,
            ComboBox box_first_layer_address_type, ComboBox box_first_layer_address_value,
            ComboBox box_second_layer_address_type, ComboBox box_second_layer_address_value,
            dVoidMethod address_changed_callback)
        {
            // m_active must be set before the build at the end of the constructor, since a false
            // value makes that build return without filling anything.
            m_active = active;
            m_frame_modus = frame_modus;
            m_use_global = use_global;
            m_mediator_wrapper = mediator_wrapper;

            m_box_first_layer_address_type = box_first_layer_address_type;
            // Subscribing before the first build matters: the build's SelectedIndex assignment
            // then already runs the whole handler cascade and fills the current address object.
            if(m_box_first_layer_address_type != null)
                m_box_first_layer_address_type.SelectedIndexChanged += FirstLayerAddressTypeChanged;

            m_box_first_layer_address_value = box_first_layer_address_value;
            if(m_box_first_layer_address_value != null)
                m_box_first_layer_address_value.SelectedIndexChanged += FirstLayerAddressValueChanged;

            m_box_second_layer_address_type = box_second_layer_address_type;
            if(m_box_second_layer_address_type != null)
                m_box_second_layer_address_type.SelectedIndexChanged += SecondLayerAddressTypeChanged;

            m_box_second_layer_address_value = box_second_layer_address_value;
            if(m_box_second_layer_address_value != null)
                m_box_second_layer_address_value.SelectedIndexChanged += SecondLayerAddressValueChanged;

            m_address_changed_callback = address_changed_callback;

            // With active true this fills all available layers. Registration with the mediator is
            // not done here and needs a separate call to Init.
            BuildAddressTypeListFirstLayer();
        }

        /// <summary>
        /// Decides whether any address choice is offered. If the current mode's meta is set, its
        /// use_address flag decides; otherwise m_allow_addressing_without_meta decides. Example: in
        /// EVENT_103 with m_current_meta_6 null and the flag false, the result is false and every
        /// builder shows only "-".
        /// </summary>
        private bool AddressingAllowed
        {
            get
            {
                switch(m_frame_modus)
                {
                    case eFrameModus.COMMAND_102:
                        if(m_current_meta_2 != null)
                            return m_current_meta_2.use_address;
                        
                        return m_allow_addressing_without_meta;
                    case eFrameModus.DEVICE_COMMAND_103:
                        if(m_current_meta_3 != null)
                            return m_current_meta_3.use_address;
                        
                        return m_allow_addressing_without_meta;
                    case eFrameModus.INSTANCE_COMMAND_103:
                        if(m_current_meta_4 != null)
                            return m_current_meta_4.use_address;
                        
                        return m_allow_addressing_without_meta;
                    case eFrameModus.FEATURE_COMMAND_103:
                        if(m_current_meta_5 != null)
                            return m_current_meta_5.use_address;
                        
                        return m_allow_addressing_without_meta;
                    case eFrameModus.EVENT_103:
                        if(m_current_meta_6 != null)
                            return m_current_meta_6.use_address;
                        
                        return m_allow_addressing_without_meta;
                    case eFrameModus.COMMAND_105:
                        if(m_current_meta_7 != null)
                            return m_current_meta_7.use_address;
                        
                        return m_allow_addressing_without_meta;
                    // COMMAND_102 and any other value use the meta whose name ends in 2.
                    default:
                        if(m_current_meta_2 != null)
                            return m_current_meta_2.use_address;
                        
                        return m_allow_addressing_without_meta;
                }
            }
        }

        /// <summary>
        /// Finds the position of a display string by comparing each item's ToString() with it. It
        /// returns 0 both for a null box and when nothing matches, so an empty or unknown string
        /// selects the first item. The builders rely on this to turn a remembered global marker,
        /// which has no string, into the first entry.
        /// </summary>
        private int GetIndex(ComboBox box, string txt)
        {
            if(box == null)
                return 0;

            for(int i = 0; i < box.Items.Count; i++)
            {
                // Items are compared by exact, case-sensitive string equality, so a display string
                // that differs by one character is not found and selects index 0.
                if(box.Items[i].ToString() == txt)
                    return i;
            }

            return 0;
        }

        /// <summary>
        /// Init registers this for all six global address kinds, so it runs on a change of any of
        /// them, whatever the current mode. It only forwards to the address-changed callback when
        /// the current selection defers to the global address; a local selection is not affected by
        /// the global value.
        /// </summary>
        private void GlobalAddressChangedCallback()
        {
            if(m_active == false)
                return;

            switch(m_frame_modus)
            {
                case eFrameModus.DEVICE_COMMAND_103:
                    if(m_current_address_3.m_device_address_type == eDeviceAddressType.USE_GLOBAL)
                    {
                        if(m_address_changed_callback != null)
                            m_address_changed_callback();
                    }
                    break;
                case eFrameModus.INSTANCE_COMMAND_103:
                    if(m_current_address_4.m_device_address_type == eDeviceAddressType.USE_GLOBAL)
                    {
                        if(m_address_changed_callback != null)
                            m_address_changed_callback();
                    }
                    break;
                case eFrameModus.FEATURE_COMMAND_103:
                    if(m_current_address_5.m_device_address_type == eDeviceAddressType.USE_GLOBAL)
                    {
                        if(m_address_changed_callback != null)
                            m_address_changed_callback();
                    }
                    break;
                case eFrameModus.EVENT_103:
                    // For events VALUE plays the part of USE_GLOBAL. The combined type is VALUE
                    // whenever the two parts do not form one of the known pairs, including when
                    // the first part is "use global".
                    if(m_current_address_6.m_event_address_type == eEventAddressType.VALUE)
                    {
                        if(m_address_changed_callback != null)
                            m_address_changed_callback();
                    }
                    break;
                case eFrameModus.COMMAND_105:
                    if(m_current_address_7.m_device_address_type == eDevice105AddressType.USE_GLOBAL)
                    {
                        if(m_address_changed_callback != null)
                            m_address_changed_callback();
                    }
                    break;
                // COMMAND_102 is checked through the address object whose name ends in 2.
                default:
                    if(m_current_address_2.m_device_address_type == eDeviceAddressType.USE_GLOBAL)
                    {
                        if(m_address_changed_callback != null)
                            m_address_changed_callback();
                    }
                    break;
            }
        }

        /// <summary>
        /// The parsers turn a box's display string back into an enum value. Their strings must
        /// match the ones the builders add exactly. "use global", "-" and any other text give null,
        /// which the handlers then turn into the global or broadcast fallback.
        /// </summary>
        private eInstanceAddressType? GetInstanceAddressTypeFromString(string txt)
        {
            if(txt == "instance broadcast")
                return eInstanceAddressType.INSTANCE_BROADCAST;

            if(txt == "instance number")
                return eInstanceAddressType.INSTANCE_NUMBER;

            if(txt == "instance group")
                return eInstanceAddressType.INSTANCE_GROUP;

            if(txt == "instance type")
                return eInstanceAddressType.INSTANCE_TYPE;

            return null;
        }

        /// <summary>
        /// Inverse of the parser, used to find the remembered choice in a list. USE_GLOBAL and any
        /// member not listed map to an empty string, which GetIndex never finds, so the list falls
        /// back to index 0.
        /// </summary>
        private string GetStringFromInstanceAddressType(eInstanceAddressType t)
        {
            switch(t)
            {
                case eInstanceAddressType.INSTANCE_BROADCAST:
                    return "instance broadcast";
                case eInstanceAddressType.INSTANCE_NUMBER:
                    return "instance number";
                case eInstanceAddressType.INSTANCE_GROUP:
                    return "instance group";
                case eInstanceAddressType.INSTANCE_TYPE:
                    return "instance type";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Uses the same exact-match scheme for the six feature levels offered in the
        /// FEATURE_COMMAND_103 second-layer list.
        /// </summary>
        private eFeatureAddressType? GetFeatureAddressTypeFromString(string txt)
        {
            if(txt == "feature broadcast")
                return eFeatureAddressType.FEATURE_BROADCAST;

            if(txt == "feature on device level")
                return eFeatureAddressType.FEATURE_ON_DEVICE_LEVEL;

            if(txt == "feature on instance broadcast level")
                return eFeatureAddressType.FEATURE_ON_INSTANCE_BROADCAST_LEVEL;

            if(txt == "feature on instance number level")
                return eFeatureAddressType.FEATURE_ON_INSTANCE_NUMBER;

            if(txt == "feature on instance group level")
                return eFeatureAddressType.FEATURE_ON_INSTANCE_GROUP;

            if(txt == "feature on instance type level")
                return eFeatureAddressType.FEATURE_ON_INSTANCE_TYPE;

            return null;
        }

        /// <summary>
        /// These strings must stay identical to both the parser above and the literals added in
        /// BuildAddressTypeListSecondLayer. A mismatch means the remembered choice is not found and
        /// restoring falls back to "feature broadcast" at index 0.
        /// </summary>
        private string GetStringFromFeatureAddressType(eFeatureAddressType t)
        {
            switch(t)
            {
                case eFeatureAddressType.FEATURE_BROADCAST:
                    return "feature broadcast";
                case eFeatureAddressType.FEATURE_ON_DEVICE_LEVEL:
                    return "feature on device level";
                case eFeatureAddressType.FEATURE_ON_INSTANCE_BROADCAST_LEVEL:
                    return "feature on instance broadcast level";
                case eFeatureAddressType.FEATURE_ON_INSTANCE_NUMBER:
                    return "feature on instance number level";
                case eFeatureAddressType.FEATURE_ON_INSTANCE_GROUP:
                    return "feature on instance group level";
                case eFeatureAddressType.FEATURE_ON_INSTANCE_TYPE:
                    return "feature on instance type level";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Maps the four device address strings shared by COMMAND_102 and the three 103 modes. "use
        /// global" is not matched and yields null.
        /// </summary>
        private eDeviceAddressType? GetDeviceAddressTypeFromString(string txt)
        {
            if(txt == "broadcast")
                return eDeviceAddressType.BROADCAST;

            if(txt == "broadcast unaddressed")
                return eDeviceAddressType.BROADCAST_UNADDRESSED;

            if(txt == "group address")
                return eDeviceAddressType.GROUP_ADDRESS;

            if(txt == "short address")
                return eDeviceAddressType.SHORT_ADDRESS;

            return null;
        }

        private string GetStringFromDeviceAddressType(eDeviceAddressType t)
        {
            switch(t)
            {
                case eDeviceAddressType.BROADCAST:
                    return "broadcast";
                case eDeviceAddressType.BROADCAST_UNADDRESSED:
                    return "broadcast unaddressed";
                case eDeviceAddressType.GROUP_ADDRESS:
                    return "group address";
                case eDeviceAddressType.SHORT_ADDRESS:
                    return "short address";
                default:
                    return "";
            }
        }

        /// <summary>
        /// First-layer strings for EVENT_103. "short address" and "group address" use the same text
        /// as device addressing but map to the event first-part enum here. INSTANCE_GROUPS and
        /// INSTANCE_TYPES are shown as "instance group" and "instance type".
        /// </summary>
        private eEventAddressTypeFirstPart? GetEventAddressTypeFirstFromString(string txt1)
        {
            if(txt1 == "short address")
                return eEventAddressTypeFirstPart.SHORT_ADDRESS;

            if(txt1 == "group address")
                return eEventAddressTypeFirstPart.GROUP_ADDRESS;

            if(txt1 == "instance group")
                return eEventAddressTypeFirstPart.INSTANCE_GROUPS;

            if(txt1 == "instance type")
                return eEventAddressTypeFirstPart.INSTANCE_TYPES;

            return null;
        }

        private string GetString1FromEventAddressType(eEventAddressTypeFirstPart t)
        {
            switch(t)
            {
                case eEventAddressTypeFirstPart.SHORT_ADDRESS:
                    return "short address";
                case eEventAddressTypeFirstPart.GROUP_ADDRESS:
                    return "group address";
                case eEventAddressTypeFirstPart.INSTANCE_GROUPS:
                    return "instance group";
                case eEventAddressTypeFirstPart.INSTANCE_TYPES:
                    return "instance type";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Only two second parts can be parsed. VALUE has no string and is reached only through the
        /// fallbacks in the handlers.
        /// </summary>
        private eEventAddressTypeSecondPart? GetEventAddressTypeSecondFromString(string txt1)
        {
            if(txt1 == "instance number")
                return eEventAddressTypeSecondPart.INSTANCE_NUMBERS;

            if(txt1 == "instance type")
                return eEventAddressTypeSecondPart.INSTANCE_TYPES;

            return null;
        }

        /// <summary>
        /// Used both to fill the event second-layer list and to look up the remembered second part.
        /// VALUE gives an empty string and therefore index 0.
        /// </summary>
        private string GetString2FromEventAddressType(eEventAddressTypeSecondPart t)
        {
            switch(t)
            {
                case eEventAddressTypeSecondPart.INSTANCE_TYPES:
                    return "instance type";
                case eEventAddressTypeSecondPart.INSTANCE_NUMBERS:
                    return "instance number";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Combines the two part fields into the single event address type stored in
        /// m_current_address_6. Only five pairs yield a specific type, exactly the pairs
        /// BuildAddressTypeListSecondLayer offers for each first part. Every other pair yields
        /// VALUE, such as a VALUE first part, or group address with instance number. Example: short
        /// address with instance type yields SHORT_ADDRESS_INSTANCE_GROUP.
        /// </summary>
        private eEventAddressType GetEventAddressFromParts()
        {
            eEventAddressType ret = eEventAddressType.VALUE;

            // short + instance number
            if(m_current_address_6_first_part == eEventAddressTypeFirstPart.SHORT_ADDRESS && m_current_address_6_second_part == eEventAddressTypeSecondPart.INSTANCE_NUMBERS)
                ret = eEventAddressType.SHORT_ADDRESS_INSTANCE_NUMBER;
            // short + instance type
            else if(m_current_address_6_first_part == eEventAddressTypeFirstPart.SHORT_ADDRESS && m_current_address_6_second_part == eEventAddressTypeSecondPart.INSTANCE_TYPES)
                ret = eEventAddressType.SHORT_ADDRESS_INSTANCE_GROUP;
            // group address + instance type
            else if(m_current_address_6_first_part == eEventAddressTypeFirstPart.GROUP_ADDRESS && m_current_address_6_second_part == eEventAddressTypeSecondPart.INSTANCE_TYPES)
                ret = eEventAddressType.GROUP_INSTANCE_GROUP;
            // instance group + instance type
            else if(m_current_address_6_first_part == eEventAddressTypeFirstPart.INSTANCE_GROUPS && m_current_address_6_second_part == eEventAddressTypeSecondPart.INSTANCE_TYPES)
                ret = eEventAddressType.INSTANCE_GROUP_INSTANCE_GROUP;
            // instance type + instance number
            else if(m_current_address_6_first_part == eEventAddressTypeFirstPart.INSTANCE_TYPES && m_current_address_6_second_part == eEventAddressTypeSecondPart.INSTANCE_NUMBERS)
                ret = eEventAddressType.INSTANCE_GROUP_INSTANCE_NUMBER;
            else
                ret = eEventAddressType.VALUE;

            return ret;
        }

        /// <summary>
        /// The six first-layer choices for COMMAND_105 form a control gear family and a control
        /// device family. Only the two short-address entries get a value list.
        /// </summary>
        private eDevice105AddressType? GetDevice105AddressTypeFromString(string txt)
        {
            if(txt == "broadcast (control gear)")
                return eDevice105AddressType.BROADCAST_CONTROL_GEAR;

            if(txt == "broadcast unaddressed (control gear)")
                return eDevice105AddressType.BROADCAST_UNADDRESSED_CONTROL_GEAR;

            if(txt == "short address (control gear)")
                return eDevice105AddressType.SHORT_ADDRESS_CONTROL_GEAR;

            if(txt == "broadcast (control device)")
                return eDevice105AddressType.BROADCAST_CONTROL_DEVICE;

            if(txt == "broadcast unaddressed (control device)")
                return eDevice105AddressType.BROADCAST_UNADDRESSED_CONTROL_DEVICE;

            if(txt == "short address (control device)")
                return eDevice105AddressType.SHORT_ADDRESS_CONTROL_DEVICE;

            return null;
        }

        /// <summary>
        /// USE_GLOBAL falls to the default empty string, so a remembered global choice selects
        /// index 0 in the COMMAND_105 list.
        /// </summary>
        private string GetStringFromDevice105AddressType(eDevice105AddressType t)
        {
            switch(t)
            {
                case eDevice105AddressType.BROADCAST_CONTROL_GEAR:
                    return "broadcast (control gear)";
                case eDevice105AddressType.BROADCAST_UNADDRESSED_CONTROL_GEAR:
                    return "broadcast unaddressed (control gear)";
                case eDevice105AddressType.SHORT_ADDRESS_CONTROL_GEAR:
                    return "short address (control gear)";
                case eDevice105AddressType.BROADCAST_CONTROL_DEVICE:
                    return "broadcast (control device)";
                case eDevice105AddressType.BROADCAST_UNADDRESSED_CONTROL_DEVICE:
                    return "broadcast unaddressed (control device)";
                case eDevice105AddressType.SHORT_ADDRESS_CONTROL_DEVICE:
                    return "short address (control device)";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Fills the first-layer type box for the current mode and selects the remembered type.
        /// Because the list is cleared first, the SelectedIndex assignment always changes the index
        /// and raises SelectedIndexChanged, which runs FirstLayerAddressTypeChanged and through it
        /// the rest of the cascade. The constructor, SetActive, SetAllowAddressingWithoutMeta and
        /// the meta setters all start rebuilding here.
        /// </summary>
        private void BuildAddressTypeListFirstLayer()
        {
            if(m_active == false)
                return;

            if(m_box_first_layer_address_type == null)
                return;

            switch(m_frame_modus)
            {
                case eFrameModus.DEVICE_COMMAND_103:
                    m_box_first_layer_address_type.Items.Clear();

                    // With addressing allowed, the list is an optional "use global" followed by
                    // the four device address types. The handler reads the selected string and
                    // never its position, so the order only affects what is shown first.
                    if(AddressingAllowed)
                    {
                        if(m_use_global)
                            m_box_first_layer_address_type.Items.Add("use global");

                        m_box_first_layer_address_type.Items.Add(GetStringFromDeviceAddressType(eDeviceAddressType.BROADCAST));
                        m_box_first_layer_address_type.Items.Add(GetStringFromDeviceAddressType(eDeviceAddressType.BROADCAST_UNADDRESSED));
                        m_box_first_layer_address_type.Items.Add(GetStringFromDeviceAddressType(eDeviceAddressType.GROUP_ADDRESS));
                        m_box_first_layer_address_type.Items.Add(GetStringFromDeviceAddressType(eDeviceAddressType.SHORT_ADDRESS));

                        // Example: m_last_3 still holds USE_GLOBAL, whose string is empty, so
                        // GetIndex returns 0. That selects "use global" when m_use_global is set
                        // and "broadcast" when it is not.
                        m_box_first_layer_address_type.SelectedIndex = GetIndex(m_box_first_layer_address_type, GetStringFromDeviceAddressType(m_last_3.m_device_address_type));
                        m_box_first_layer_address_type.Enabled = true;
                    }
                    else
                    {
                        // Without addressing a single disabled "-" is shown. Selecting it still
                        // runs the handler, whose not-allowed branch sets the global or broadcast
                        // fallback.
                        m_box_first_layer_address_type.Items.Add("-");
                        m_box_first_layer_address_type.SelectedIndex = 0;
                        m_box_first_layer_address_type.Enabled = false;
                    }
                    break;
                case eFrameModus.INSTANCE_COMMAND_103:
                    m_box_first_layer_address_type.Items.Clear();

                    if(AddressingAllowed)
                    {
                        if(m_use_global)
                            m_box_first_layer_address_type.Items.Add("use global");

                        m_box_first_layer_address_type.Items.Add(GetStringFromDeviceAddressType(eDeviceAddressType.BROADCAST));
                        m_box_first_layer_address_type.Items.Add(GetStringFromDeviceAddressType(eDeviceAddressType.BROADCAST_UNADDRESSED));
                        m_box_first_layer_address_type.Items.Add(GetStringFromDeviceAddressType(eDeviceAddressType.GROUP_ADDRESS));
                        m_box_first_layer_address_type.Items.Add(GetStringFromDeviceAddressType(eDeviceAddressType.SHORT_ADDRESS));

                        m_box_first_layer_address_type.SelectedIndex = GetIndex(m_box_first_layer_address_type, GetStringFromDeviceAddressType(m_last_4.m_device_address_type));
                        m_box_first_layer_address_type.Enabled = true;
                    }
                    else
                    {
                        m_box_first_layer_address_type.Items.Add("-");
                        m_box_first_layer_address_type.SelectedIndex = 0;
                        m_box_first_layer_address_type.Enabled = false;
                    }
                    break;
                case eFrameModus.FEATURE_COMMAND_103:
                    m_box_first_layer_address_type.Items.Clear();

                    if(AddressingAllowed)
                    {
                        if(m_use_global)
                            m_box_first_layer_address_type.Items.Add("use global");

                        m_box_first_layer_address_type.Items.Add(GetStringFromDeviceAddressType(eDeviceAddressType.BROADCAST));
                        m_box_first_layer_address_type.Items.Add(GetStringFromDeviceAddressType(eDeviceAddressType.BROADCAST_UNADDRESSED));
                        m_box_first_layer_address_type.Items.Add(GetStringFromDeviceAddressType(eDeviceAddressType.GROUP_ADDRESS));
                        m_box_first_layer_address_type.Items.Add(GetStringFromDeviceAddressType(eDeviceAddressType.SHORT_ADDRESS));

                        m_box_first_layer_address_type.SelectedIndex = GetIndex(m_box_first_layer_address_type, GetStringFromDeviceAddressType(m_last_5.m_device_address_type));
                        m_box_first_layer_address_type.Enabled = true;
                    }
                    else
                    {
                        m_box_first_layer_address_type.Items.Add("-");
                        m_box_first_layer_address_type.SelectedIndex = 0;
                        m_box_first_layer_address_type.Enabled = false;
                    }
                    break;
                case eFrameModus.EVENT_103:
                    m_box_first_layer_address_type.Items.Clear();

                    if(AddressingAllowed)
                    {
                        if(m_use_global)
                            m_box_first_layer_address_type.Items.Add("use global");

                        // The event first-layer list holds first parts instead of device types.
                        // Choosing "use global" becomes the VALUE first part, which leaves the
                        // second layer disabled.
                        m_box_first_layer_address_type.Items.Add(GetString1FromEventAddressType(eEventAddressTypeFirstPart.SHORT_ADDRESS));
                        m_box_first_layer_address_type.Items.Add(GetString1FromEventAddressType(eEventAddressTypeFirstPart.GROUP_ADDRESS));
                        m_box_first_layer_address_type.Items.Add(GetString1FromEventAddressType(eEventAddressTypeFirstPart.INSTANCE_GROUPS));
                        m_box_first_layer_address_type.Items.Add(GetString1FromEventAddressType(eEventAddressTypeFirstPart.INSTANCE_TYPES));

                        // The remembered first part starts as VALUE, which has an empty string, so
                        // the first build selects index 0.
                        m_box_first_layer_address_type.SelectedIndex = GetIndex(m_box_first_layer_address_type, GetString1FromEventAddressType(m_last_6.m_event_address_type_first));
                        m_box_first_layer_address_type.Enabled = true;
                    }
                    else
                    {
                        m_box_first_layer_address_type.Items.Add("-");
                        m_box_first_layer_address_type.SelectedIndex = 0;
                        m_box_first_layer_address_type.Enabled = false;
                    }
                    break;
                case eFrameModus.COMMAND_105:
                    m_box_first_layer_address_type.Items.Clear();

                    if(AddressingAllowed)
                    {
                        if(m_use_global)
                            m_box_first_layer_address_type.Items.Add("use global");

                        // COMMAND_105 offers six device types in two families. A remembered
                        // USE_GLOBAL again maps to index 0.
                        m_box_first_layer_address_type.Items.Add(GetStringFromDevice105AddressType(eDevice105AddressType.BROADCAST_CONTROL_GEAR));
                        m_box_first_layer_address_type.Items.Add(GetStringFromDevice105AddressType(eDevice105AddressType.BROADCAST_UNADDRESSED_CONTROL_GEAR));
                        m_box_first_layer_address_type.Items.Add(GetStringFromDevice105AddressType(eDevice105AddressType.SHORT_ADDRESS_CONTROL_GEAR));
                        m_box_first_layer_address_type.Items.Add(GetStringFromDevice105AddressType(eDevice105AddressType.BROADCAST_CONTROL_DEVICE));
                        m_box_first_layer_address_type.Items.Add(GetStringFromDevice105AddressType(eDevice105AddressType.BROADCAST_UNADDRESSED_CONTROL_DEVICE));
                        m_box_first_layer_address_type.Items.Add(GetStringFromDevice105AddressType(eDevice105AddressType.SHORT_ADDRESS_CONTROL_DEVICE));

                        m_box_first_layer_address_type.SelectedIndex = GetIndex(m_box_first_layer_address_type, GetStringFromDevice105AddressType(m_last_7.m_device_address_type));
                        m_box_first_layer_address_type.Enabled = true;
                    }
                    else
                    {
                        m_box_first_layer_address_type.Items.Add("-");
                        m_box_first_layer_address_type.SelectedIndex = 0;
                        m_box_first_layer_address_type.Enabled = false;
                    }
                    break;
                // COMMAND_102 shows the same device types as the 103 modes, but reads and
                // remembers them in the fields whose names end in 2.
                default:
                    m_box_first_layer_address_type.Items.Clear();

                    if(AddressingAllowed)
                    {
                        if(m_use_global)
                            m_box_first_layer_address_type.Items.Add("use global");

                        m_box_first_layer_address_type.Items.Add(GetStringFromDeviceAddressType(eDeviceAddressType.BROADCAST));
                        m_box_first_layer_address_type.Items.Add(GetStringFromDeviceAddressType(eDeviceAddressType.BROADCAST_UNADDRESSED));
                        m_box_first_layer_address_type.Items.Add(GetStringFromDeviceAddressType(eDeviceAddressType.GROUP_ADDRESS));
                        m_box_first_layer_address_type.Items.Add(GetStringFromDeviceAddressType(eDeviceAddressType.SHORT_ADDRESS));

                        m_box_first_layer_address_type.SelectedIndex = GetIndex(m_box_first_layer_address_type, GetStringFromDeviceAddressType(m_last_2.m_device_address_type));
                        m_box_first_layer_address_type.Enabled = true;
                    }
                    else
                    {
                        m_box_first_layer_address_type.Items.Add("-");
                        m_box_first_layer_address_type.SelectedIndex = 0;
                        m_box_first_layer_address_type.Enabled = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Fills the first-layer value box for the type already stored in the mode's address
        /// object, or for the stored first part in EVENT_103. It must therefore run after
        /// FirstLayerAddressTypeChanged has written that type. Entries are the decimal strings 0 to
        /// n-1 in order, which lets the value handler use SelectedIndex directly as the address
        /// value. Types without a value get a disabled "-".
        /// </summary>
        private void BuildAddressValueListListFirstLayer()
        {
            if(m_active == false)
                return;

            if(m_box_first_layer_address_value == null)
                return;

            switch(m_frame_modus)
            {
                case eFrameModus.DEVICE_COMMAND_103:
                    m_box_first_layer_address_value.Items.Clear();

                    if(AddressingAllowed)
                    {
                        switch(m_current_address_3.m_device_address_type)
                        {
                            case eDeviceAddressType.GROUP_ADDRESS:
                                // Group addresses in the 103 modes span 32 entries, 0 to 31.
                                for(int i = 0; i < 32; i++)
                                    m_box_first_layer_address_value.Items.Add(i.ToString());

                                // Restores the last group address. The assignment raises
                                // SelectedIndexChanged, whose handler writes the value into the
                                // current address, so the address object is filled even without
                                // user input.
                                m_box_first_layer_address_value.SelectedIndex = m_last_3.m_group_address;
                                m_box_first_layer_address_value.Enabled = true;
                                break;
                            case eDeviceAddressType.SHORT_ADDRESS:
                                for(int i = 0; i < 64; i++)
                                    m_box_first_layer_address_value.Items.Add(i.ToString());

                                m_box_first_layer_address_value.SelectedIndex = m_last_3.m_short_address;
                                m_box_first_layer_address_value.Enabled = true;
                                break;
                            // Broadcast, broadcast unaddressed and the global marker carry no
                            // value, so the value handler stores null for them.
                            default:
                                m_box_first_layer_address_value.Items.Add("-");
                                m_box_first_layer_address_value.SelectedIndex = 0;
                                m_box_first_layer_address_value.Enabled = false;
                                break;
                        }
                    }
                    else
                    {
                        m_box_first_layer_address_value.Items.Add("-");
                        m_box_first_layer_address_value.SelectedIndex = 0;
                        m_box_first_layer_address_value.Enabled = false;
                    }
                    break;
                case eFrameModus.INSTANCE_COMMAND_103:
                    m_box_first_layer_address_value.Items.Clear();

                    if(AddressingAllowed)
                    {
                        switch(m_current_address_4.m_device_address_type)
                        {
                            case eDeviceAddressType.GROUP_ADDRESS:
                                for(int i = 0; i < 32; i++)
                                    m_box_first_layer_address_value.Items.Add(i.ToString());

                                m_box_first_layer_address_value.SelectedIndex = m_last_4.m_group_address;
                                m_box_first_layer_address_value.Enabled = true;
                                break;
                            case eDeviceAddressType.SHORT_ADDRESS:
                                for(int i = 0; i < 64; i++)
                                    m_box_first_layer_address_value.Items.Add(i.ToString());

                                m_box_first_layer_address_value.SelectedIndex = m_last_4.m_short_address;
                                m_box_first_layer_address_value.Enabled = true;
                                break;
                            default:
                                m_box_first_layer_address_value.Items.Add("-");
                                m_box_first_layer_address_value.SelectedIndex = 0;
                                m_box_first_layer_address_value.Enabled = false;
                                break;
                        }
                    }
                    else
                    {
                        m_box_first_layer_address_value.Items.Add("-");
                        m_box_first_layer_address_value.SelectedIndex = 0;
                        m_box_first_layer_address_value.Enabled = false;
                    }
                    break;
                case eFrameModus.FEATURE_COMMAND_103:
                    m_box_first_layer_address_value.Items.Clear();

                    if(AddressingAllowed)
                    {
                        switch(m_current_address_5.m_device_address_type)
                        {
                            case eDeviceAddressType.GROUP_ADDRESS:
                                for(int i = 0; i < 32; i++)
                                    m_box_first_layer_address_value.Items.Add(i.ToString());

                                m_box_first_layer_address_value.SelectedIndex = m_last_5.m_group_address;
                                m_box_first_layer_address_value.Enabled = true;
                                break;
                            case eDeviceAddressType.SHORT_ADDRESS:
                                for(int i = 0; i < 64; i++)
                                    m_box_first_layer_address_value.Items.Add(i.ToString());

                                m_box_first_layer_address_value.SelectedIndex = m_last_5.m_short_address;
                                m_box_first_layer_address_value.Enabled = true;
                                break;
                            default:
                                m_box_first_layer_address_value.Items.Add("-");
                                m_box_first_layer_address_value.SelectedIndex = 0;
                                m_box_first_layer_address_value.Enabled = false;
                                break;
                        }
                    }
                    else
                    {
                        m_box_first_layer_address_value.Items.Add("-");
                        m_box_first_layer_address_value.SelectedIndex = 0;
                        m_box_first_layer_address_value.Enabled = false;
                    }
                    break;
                case eFrameModus.EVENT_103:
                    m_box_first_layer_address_value.Items.Clear();

                    if(AddressingAllowed)
                    {
                        // Events switch on the first-part field, not on m_current_address_6,
                        // because the combined type alone does not tell which list to show; it is
                        // VALUE for any first part whose pair is incomplete.
                        switch(m_current_address_6_first_part)
                        {
                            case eEventAddressTypeFirstPart.GROUP_ADDRESS:
                                for(int i = 0; i < 32; i++)
                                    m_box_first_layer_address_value.Items.Add(i.ToString());

                                m_box_first_layer_address_value.SelectedIndex = m_last_6.m_group_address;
                                m_box_first_layer_address_value.Enabled = true;
                                break;
                            case eEventAddressTypeFirstPart.SHORT_ADDRESS:
                                for(int i = 0; i < 64; i++)
                                    m_box_first_layer_address_value.Items.Add(i.ToString());

                                m_box_first_layer_address_value.SelectedIndex = m_last_6.m_short_address;
                                m_box_first_layer_address_value.Enabled = true;
                                break;
                            // Instance groups and instance types in the first part each restore
                            // their own remembered index, even though both lists hold the same 32
                            // entries.
                            case eEventAddressTypeFirstPart.INSTANCE_GROUPS:
                                for(int i = 0; i < 32; i++)
                                    m_box_first_layer_address_value.Items.Add(i.ToString());

                                m_box_first_layer_address_value.SelectedIndex = m_last_6.m_instance_group_1;
                                m_box_first_layer_address_value.Enabled = true;
                                break;
                            case eEventAddressTypeFirstPart.INSTANCE_TYPES:
                                for(int i = 0; i < 32; i++)
                                    m_box_first_layer_address_value.Items.Add(i.ToString());

                                m_box_first_layer_address_value.SelectedIndex = m_last_6.m_instance_type_1;
                                m_box_first_layer_address_value.Enabled = true;
                                break;
                            default:
                                m_box_first_layer_address_value.Items.Add("-");
                                m_box_first_layer_address_value.SelectedIndex = 0;
                                m_box_first_layer_address_value.Enabled = false;
                                break;
                        }
                    }
                    else
                    {
                        m_box_first_layer_address_value.Items.Add("-");
                        m_box_first_layer_address_value.SelectedIndex = 0;
                        m_box_first_layer_address_value.Enabled = false;
                    }
                    break;
                case eFrameModus.COMMAND_105:
                    m_box_first_layer_address_value.Items.Clear();

                    if(AddressingAllowed)
                    {
                        // Only short addresses take a value in COMMAND_105, and each family
                        // restores its own last short address.
                        switch(m_current_address_7.m_device_address_type)
                        {
                            case eDevice105AddressType.SHORT_ADDRESS_CONTROL_GEAR:
                                for(int i = 0; i < 64; i++)
                                    m_box_first_layer_address_value.Items.Add(i.ToString());

                                m_box_first_layer_address_value.SelectedIndex = m_last_7.m_short_address_cg;
                                m_box_first_layer_address_value.Enabled = true;
                                break;
                            case eDevice105AddressType.SHORT_ADDRESS_CONTROL_DEVICE:
                                for(int i = 0; i < 64; i++)
                                    m_box_first_layer_address_value.Items.Add(i.ToString());

                                m_box_first_layer_address_value.SelectedIndex = m_last_7.m_short_address_cd;
                                m_box_first_layer_address_value.Enabled = true;
                                break;
                            default:
                                m_box_first_layer_address_value.Items.Add("-");
                                m_box_first_layer_address_value.SelectedIndex = 0;
                                m_box_first_layer_address_value.Enabled = false;
                                break;
                        }
                    }
                    else
                    {
                        m_box_first_layer_address_value.Items.Add("-");
                        m_box_first_layer_address_value.SelectedIndex = 0;
                        m_box_first_layer_address_value.Enabled = false;
                    }
                    break;
                default:
                    m_box_first_layer_address_value.Items.Clear();

                    if(AddressingAllowed)
                    {
                        switch(m_current_address_2.m_device_address_type)
                        {
                            case eDeviceAddressType.GROUP_ADDRESS:
                                // In COMMAND_102 the group list has only 16 entries, 0 to 15,
                                // against 32 in the 103 modes. m_last_2.m_group_address stays in
                                // that range because it is only written from this list.
                                for(int i = 0; i < 16; i++)
                                    m_box_first_layer_address_value.Items.Add(i.ToString());

                                m_box_first_layer_address_value.SelectedIndex = m_last_2.m_group_address;
                                m_box_first_layer_address_value.Enabled = true;
                                break;
                            case eDeviceAddressType.SHORT_ADDRESS:
                                for(int i = 0; i < 64; i++)
                                    m_box_first_layer_address_value.Items.Add(i.ToString());

                                m_box_first_layer_address_value.SelectedIndex = m_last_2.m_short_address;
                                m_box_first_layer_address_value.Enabled = true;
                                break;
                            default:
                                m_box_first_layer_address_value.Items.Add("-");
                                m_box_first_layer_address_value.SelectedIndex = 0;
                                m_box_first_layer_address_value.Enabled = false;
                                break;
                        }
                    }
                    else
                    {
                        m_box_first_layer_address_value.Items.Add("-");
                        m_box_first_layer_address_value.SelectedIndex = 0;
                        m_box_first_layer_address_value.Enabled = false;
                    }

                    break;
            }
        }

        /// <summary>
        /// Fills the second-layer type box, whose content depends on the first-layer type just
        /// chosen, so FirstLayerAddressTypeChanged calls it after storing that type. Setting
        /// SelectedIndex raises SecondLayerAddressTypeChanged, which stores the second-layer type
        /// and then builds the second-layer value list.
        /// </summary>
        private void BuildAddressTypeListSecondLayer()
        {
            if(m_active == false)
                return;

            if(m_box_second_layer_address_type == null)
                return;

            switch(m_frame_modus)
            {
                // DEVICE_COMMAND_103, COMMAND_105 and COMMAND_102 have no second layer. They show
                // a disabled "-" whether or not addressing is allowed.
                case eFrameModus.DEVICE_COMMAND_103:
                    m_box_second_layer_address_type.Items.Clear();

                    m_box_second_layer_address_type.Items.Add("-");
                    m_box_second_layer_address_type.SelectedIndex = 0;
                    m_box_second_layer_address_type.Enabled = false;

                    break;
                case eFrameModus.INSTANCE_COMMAND_103:
                    m_box_second_layer_address_type.Items.Clear();

                    if(AddressingAllowed)
                    {
                        switch(m_current_address_4.m_device_address_type)
                        {
                            // While the device part defers to the global address, the instance
                            // part has no local choice either.
                            case eDeviceAddressType.USE_GLOBAL:
                                m_box_second_layer_address_type.Items.Add("-");
                                m_box_second_layer_address_type.SelectedIndex = 0;
                                m_box_second_layer_address_type.Enabled = false;
                                break;
                            default:
                                // These literals must match GetInstanceAddressTypeFromString
                                // exactly. The parser decides the stored type, not the position in
                                // the list.
                                m_box_second_layer_address_type.Items.Add("instance broadcast");
                                m_box_second_layer_address_type.Items.Add("instance number");
                                m_box_second_layer_address_type.Items.Add("instance group");
                                m_box_second_layer_address_type.Items.Add("instance type");

                                // Example: m_last_4.m_instance_address_type holds INSTANCE_GROUP,
                                // whose string "instance group" is found at index 2 and selected.
                                m_box_second_layer_address_type.SelectedIndex = GetIndex(m_box_second_layer_address_type, GetStringFromInstanceAddressType(m_last_4.m_instance_address_type));
                                m_box_second_layer_address_type.Enabled = true;
                                break;
                        }
                    }
                    else
                    {
                        m_box_second_layer_address_type.Items.Add("-");
                        m_box_second_layer_address_type.SelectedIndex = 0;
                        m_box_second_layer_address_type.Enabled = false;
                    }

                    break;
                case eFrameModus.FEATURE_COMMAND_103:
                    m_box_second_layer_address_type.Items.Clear();

                    if(AddressingAllowed)
                    {
                        switch(m_current_address_5.m_device_address_type)
                        {
                            case eDeviceAddressType.USE_GLOBAL:
                                m_box_second_layer_address_type.Items.Add("-");
                                m_box_second_layer_address_type.SelectedIndex = 0;
                                m_box_second_layer_address_type.Enabled = false;
                                break;
                            default:
                                // The six feature-level strings must match
                                // GetFeatureAddressTypeFromString and
                                // GetStringFromFeatureAddressType character for character.
                                m_box_second_layer_address_type.Items.Add("feature broadcast");
                                m_box_second_layer_address_type.Items.Add("feature on device level");
                                m_box_second_layer_address_type.Items.Add("feature on instance broadcast level");
                                m_box_second_layer_address_type.Items.Add("feature on instance number level");
                                m_box_second_layer_address_type.Items.Add("feature on instance group level");
                                m_box_second_layer_address_type.Items.Add("feature on instance type level");

                                // A remembered type without a string, such as USE_GLOBAL stored
                                // after a fallback, makes GetIndex return 0, which selects
                                // "feature broadcast".
                                m_box_second_layer_address_type.SelectedIndex = GetIndex(m_box_second_layer_address_type, GetStringFromFeatureAddressType(m_last_5.m_feature_address_type));
                                m_box_second_layer_address_type.Enabled = true;
                                break;
                        }
                    }
                    else
                    {
                        m_box_second_layer_address_type.Items.Add("-");
                        m_box_second_layer_address_type.SelectedIndex = 0;
                        m_box_second_layer_address_type.Enabled = false;
                    }

                    break;
                case eFrameModus.EVENT_103:
                    m_box_second_layer_address_type.Items.Clear();

                    if(AddressingAllowed)
                    {
                        // The second-layer choices depend on the first part and cover exactly the
                        // pairs GetEventAddressFromParts knows. Short address offers both halves,
                        // group address and instance group offer only instance type, and instance
                        // type offers only instance number.
                        switch(m_current_address_6_first_part)
                        {
                            case eEventAddressTypeFirstPart.SHORT_ADDRESS:
                                m_box_second_layer_address_type.Items.Add(GetString2FromEventAddressType(eEventAddressTypeSecondPart.INSTANCE_NUMBERS));
                                m_box_second_layer_address_type.Items.Add(GetString2FromEventAddressType(eEventAddressTypeSecondPart.INSTANCE_TYPES));

                                m_box_second_layer_address_type.SelectedIndex = GetIndex(m_box_second_layer_address_type, GetString2FromEventAddressType(m_last_6.m_event_address_type_second));
                                m_box_second_layer_address_type.Enabled = true;

                                break;
                            // In a one-entry list a remembered second part that is not offered is
                            // not found, so GetIndex returns 0 and the single entry is chosen.
                            // Example: with the last second part INSTANCE_NUMBERS and first part
                            // group address, "instance number" is missing and "instance type" is
                            // selected.
                            case eEventAddressTypeFirstPart.GROUP_ADDRESS:
                                m_box_second_layer_address_type.Items.Add(GetString2FromEventAddressType(eEventAddressTypeSecondPart.INSTANCE_TYPES));

                                m_box_second_layer_address_type.SelectedIndex = GetIndex(m_box_second_layer_address_type, GetString2FromEventAddressType(m_last_6.m_event_address_type_second));
                                m_box_second_layer_address_type.Enabled = true;

                                break;
                            case eEventAddressTypeFirstPart.INSTANCE_GROUPS:
                                m_box_second_layer_address_type.Items.Add(GetString2FromEventAddressType(eEventAddressTypeSecondPart.INSTANCE_TYPES));

                                m_box_second_layer_address_type.SelectedIndex = GetIndex(m_box_second_layer_address_type, GetString2FromEventAddressType(m_last_6.m_event_address_type_second));
                                m_box_second_layer_address_type.Enabled = true;

                                break;
                            case eEventAddressTypeFirstPart.INSTANCE_TYPES:
                                m_box_second_layer_address_type.Items.Add(GetString2FromEventAddressType(eEventAddressTypeSecondPart.INSTANCE_NUMBERS));

                                m_box_second_layer_address_type.SelectedIndex = GetIndex(m_box_second_layer_address_type, GetString2FromEventAddressType(m_last_6.m_event_address_type_second));
                                m_box_second_layer_address_type.Enabled = true;
                                break;
                            // A VALUE first part, meaning "use global", leaves the second layer
                            // disabled.
                            default:
                                m_box_second_layer_address_type.Items.Add("-");
                                m_box_second_layer_address_type.SelectedIndex = 0;
                                m_box_second_layer_address_type.Enabled = false;
                                break;
                        }
                    }
                    else
                    {
                        m_box_second_layer_address_type.Items.Add("-");
                        m_box_second_layer_address_type.SelectedIndex = 0;
                        m_box_second_layer_address_type.Enabled = false;
                    }
                    break;
                case eFrameModus.COMMAND_105:
                    m_box_second_layer_address_type.Items.Clear();

                    m_box_second_layer_address_type.Items.Add("-");
                    m_box_second_layer_address_type.SelectedIndex = 0;
                    m_box_second_layer_address_type.Enabled = false;

                    break;
                default:
                    m_box_second_layer_address_type.Items.Clear();

                    m_box_second_layer_address_type.Items.Add("-");
                    m_box_second_layer_address_type.SelectedIndex = 0;
                    m_box_second_layer_address_type.Enabled = false;

                    break;
            }
        }

        /// <summary>
        /// Fills the second-layer value box from the second-layer type stored by
        /// SecondLayerAddressTypeChanged, which is the method that calls it. As in the first layer,
        /// entries are 0 to 31 in order so the value handler can store SelectedIndex. Setting
        /// SelectedIndex raises SecondLayerAddressValueChanged, which writes the value into the
        /// address object.
        /// </summary>
        private void BuildAddressValueListListSecondLayer()
        {
            if(m_active == false)
                return;

            if(m_box_second_layer_address_value == null)
                return;

            switch(m_frame_modus)
            {
                case eFrameModus.DEVICE_COMMAND_103:
                    m_box_second_layer_address_value.Items.Clear();

                    m_box_second_layer_address_value.Items.Add("-");
                    m_box_second_layer_address_value.SelectedIndex = 0;
                    m_box_second_layer_address_value.Enabled = false;

                    break;
                case eFrameModus.INSTANCE_COMMAND_103:
                    m_box_second_layer_address_value.Items.Clear();

                    if(AddressingAllowed)
                    {
                        switch(m_current_address_4.m_device_address_type)
                        {
                            case eDeviceAddressType.USE_GLOBAL:
                                m_box_second_layer_address_value.Items.Add("-");
                                m_box_second_layer_address_value.SelectedIndex = 0;
                                m_box_second_layer_address_value.Enabled = false;
                                break;
                            default:
                                // Instance broadcast and the global marker carry no value. Number,
                                // group and type share one 32-entry list but restore separate
                                // remembered indices.
                                switch(m_current_address_4.m_instance_address_type)
                                {
                                    case eInstanceAddressType.INSTANCE_NUMBER:
                                    case eInstanceAddressType.INSTANCE_GROUP:
                                    case eInstanceAddressType.INSTANCE_TYPE:
                                        for(int i = 0; i < 32; i++)
                                            m_box_second_layer_address_value.Items.Add(i.ToString());

                                        // The stored instance type only chooses which memory
                                        // restores the index; the list itself is the same for all
                                        // three types.
                                        if(m_current_address_4.m_instance_address_type == eInstanceAddressType.INSTANCE_NUMBER)
                                            m_box_second_layer_address_value.SelectedIndex = m_last_4.m_instance_number;
                                        else if(m_current_address_4.m_instance_address_type == eInstanceAddressType.INSTANCE_GROUP)
                                            m_box_second_layer_address_value.SelectedIndex = m_last_4.m_instance_group;
                                        else if(m_current_address_4.m_instance_address_type == eInstanceAddressType.INSTANCE_TYPE)
                                            m_box_second_layer_address_value.SelectedIndex = m_last_4.m_instance_type;
                                        else
                                            m_box_second_layer_address_value.SelectedIndex = 0;

                                        m_box_second_layer_address_value.Enabled = true;
                                        break;
                                    default:
                                        m_box_second_layer_address_value.Items.Add("-");
                                        m_box_second_layer_address_value.SelectedIndex = 0;
                                        m_box_second_layer_address_value.Enabled = false;
                                        break;
                                }

                                break;
                        }
                    }
                    else
                    {
                        m_box_second_layer_address_value.Items.Add("-");
                        m_box_second_layer_address_value.SelectedIndex = 0;
                        m_box_second_layer_address_value.Enabled = false;
                    }

                    break;
                case eFrameModus.FEATURE_COMMAND_103:
                    m_box_second_layer_address_value.Items.Clear();

                    if(AddressingAllowed)
                    {
                        switch(m_current_address_5.m_device_address_type)
                        {
                            case eDeviceAddressType.USE_GLOBAL:
                                m_box_second_layer_address_value.Items.Add("-");
                                m_box_second_layer_address_value.SelectedIndex = 0;
                                m_box_second_layer_address_value.Enabled = false;
                                break;
                            default:
                                // Only the feature levels on instance number, group or type take a
                                // value. Feature broadcast, device level and instance broadcast
                                // level get "-".
                                switch(m_current_address_5.m_feature_address_type)
                                {
                                    case eFeatureAddressType.FEATURE_ON_INSTANCE_NUMBER:
                                    case eFeatureAddressType.FEATURE_ON_INSTANCE_GROUP:
                                    case eFeatureAddressType.FEATURE_ON_INSTANCE_TYPE:
                                        for(int i = 0; i < 32; i++)
                                            m_box_second_layer_address_value.Items.Add(i.ToString());

                                        // Each of the three levels restores its own remembered
                                        // index from m_last_5.
                                        if(m_current_address_5.m_feature_address_type == eFeatureAddressType.FEATURE_ON_INSTANCE_NUMBER)
                                            m_box_second_layer_address_value.SelectedIndex = m_last_5.m_feature_instance_number;
                                        else if(m_current_address_5.m_feature_address_type == eFeatureAddressType.FEATURE_ON_INSTANCE_GROUP)
                                            m_box_second_layer_address_value.SelectedIndex = m_last_5.m_feature_instance_group;
                                        else if(m_current_address_5.m_feature_address_type == eFeatureAddressType.FEATURE_ON_INSTANCE_TYPE)
                                            m_box_second_layer_address_value.SelectedIndex = m_last_5.m_feature_instance_type;
                                        else
                                            m_box_second_layer_address_value.SelectedIndex = 0;

                                        m_box_second_layer_address_value.Enabled = true;
                                        break;
                                    default:
                                        m_box_second_layer_address_value.Items.Add("-");
                                        m_box_second_layer_address_value.SelectedIndex = 0;
                                        m_box_second_layer_address_value.Enabled = false;
                                        break;
                                }

                                break;
                        }
                    }
                    else
                    {
                        m_box_second_layer_address_value.Items.Add("-");
                        m_box_second_layer_address_value.SelectedIndex = 0;
                        m_box_second_layer_address_value.Enabled = false;
                    }

                    break;
                case eFrameModus.EVENT_103:
                    m_box_second_layer_address_value.Items.Clear();

                    if(AddressingAllowed)
                    {
                        // Any real first part allows a second-layer value. The list depends only
                        // on the second part, and instance type and instance number each restore
                        // their own memory.
                        switch(m_current_address_6_first_part)
                        {
                            case eEventAddressTypeFirstPart.SHORT_ADDRESS:
                            case eEventAddressTypeFirstPart.GROUP_ADDRESS:
                            case eEventAddressTypeFirstPart.INSTANCE_GROUPS:
                            case eEventAddressTypeFirstPart.INSTANCE_TYPES:
                                switch(m_current_address_6_second_part)
                                {
                                    case eEventAddressTypeSecondPart.INSTANCE_TYPES:
                                        for(int i = 0; i < 32; i++)
                                            m_box_second_layer_address_value.Items.Add(i.ToString());

                                        m_box_second_layer_address_value.SelectedIndex = m_last_6.m_instance_type;
                                        m_box_second_layer_address_value.Enabled = true;
                                        break;
                                    case eEventAddressTypeSecondPart.INSTANCE_NUMBERS:
                                        for(int i = 0; i < 32; i++)
                                            m_box_second_layer_address_value.Items.Add(i.ToString());

                                        m_box_second_layer_address_value.SelectedIndex = m_last_6.m_instance_number;
                                        m_box_second_layer_address_value.Enabled = true;
                                        break;
                                    default:
                                        m_box_second_layer_address_value.Items.Add("-");
                                        m_box_second_layer_address_value.SelectedIndex = 0;
                                        m_box_second_layer_address_value.Enabled = false;
                                        break;
                                }

                                break;
                            // A VALUE first part has no second value.
                            default:
                                m_box_second_layer_address_value.Items.Add("-");
                                m_box_second_layer_address_value.SelectedIndex = 0;
                                m_box_second_layer_address_value.Enabled = false;
                                break;
                        }
                    }
                    else
                    {
                        m_box_second_layer_address_value.Items.Add("-");
                        m_box_second_layer_address_value.SelectedIndex = 0;
                        m_box_second_layer_address_value.Enabled = false;
                    }
                    break;
                case eFrameModus.COMMAND_105:
                    m_box_second_layer_address_value.Items.Clear();

                    m_box_second_layer_address_value.Items.Add("-");
                    m_box_second_layer_address_value.SelectedIndex = 0;
                    m_box_second_layer_address_value.Enabled = false;

                    break;
                default:
                    m_box_second_layer_address_value.Items.Clear();

                    m_box_second_layer_address_value.Items.Add("-");
                    m_box_second_layer_address_value.SelectedIndex = 0;
                    m_box_second_layer_address_value.Enabled = false;

                    break;
            }
        }

        /// <summary>
        /// Handles a new first-layer type. It parses the selected string into the mode's type and
        /// remembers it, then rebuilds the first-layer value list and the second-layer type list,
        /// whose own handlers run before the callback here. One type change can therefore invoke
        /// the address-changed callback several times, once from each handler in the cascade, with
        /// this call last.
        /// </summary>
        private void FirstLayerAddressTypeChanged(object sender, EventArgs e)
        {
            if(m_active == false)
                return;

            if(m_box_first_layer_address_type == null)
                return;

            switch(m_frame_modus)
            {
                case eFrameModus.DEVICE_COMMAND_103:
                    if(AddressingAllowed)
                    {
                        // Reads the item at SelectedIndex, which the builder has just set. The
                        // items are the strings the builder added, so the cast to string holds.
                        eDeviceAddressType? nn = GetDeviceAddressTypeFromString((string)m_box_first_layer_address_type.Items[m_box_first_layer_address_type.SelectedIndex]);

                        // Unparsable items, meaning "use global" or "-", fall back according to
                        // m_use_global. Example: "use global" parses to null and becomes
                        // USE_GLOBAL; with m_use_global false a null becomes BROADCAST instead.
                        m_current_address_3.m_device_address_type = nn == null ? m_use_global ? eDeviceAddressType.USE_GLOBAL : eDeviceAddressType.BROADCAST : nn.Value;
                        // Only a choice made while addressing is allowed is remembered. The forced
                        // fallbacks below are not, so the next enabled build restores the earlier
                        // user choice.
                        m_last_3.m_device_address_type = m_current_address_3.m_device_address_type.Value;
                    }
                    else
                    {
                        // Without addressing, the type is forced to the global or broadcast marker
                        // and the memory is left alone.
                        if(m_use_global)
                            m_current_address_3.m_device_address_type = eDeviceAddressType.USE_GLOBAL;
                        else
                            m_current_address_3.m_device_address_type = eDeviceAddressType.BROADCAST;
                    }

                    // The value list is rebuilt after the type is stored, because it reads
                    // m_current_address_3. The second layer is always "-" in this mode, but
                    // rebuilding it still runs its handlers.
                    BuildAddressValueListListFirstLayer();
                    BuildAddressTypeListSecondLayer();

                    // Reports the change after all nested handlers have already reported theirs.
                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
                case eFrameModus.INSTANCE_COMMAND_103:
                    if(AddressingAllowed)
                    {
                        eDeviceAddressType? nn = GetDeviceAddressTypeFromString((string)m_box_first_layer_address_type.Items[m_box_first_layer_address_type.SelectedIndex]);

                        m_current_address_4.m_device_address_type = nn == null ? m_use_global ? eDeviceAddressType.USE_GLOBAL : eDeviceAddressType.BROADCAST : nn.Value;
                        m_last_4.m_device_address_type = m_current_address_4.m_device_address_type.Value;
                    }
                    else
                    {
                        if(m_use_global)
                            m_current_address_4.m_device_address_type = eDeviceAddressType.USE_GLOBAL;
                        else
                            m_current_address_4.m_device_address_type = eDeviceAddressType.BROADCAST;
                    }

                    // Order matters here: the second-layer type list decides from the type just
                    // stored whether the instance layer is enabled, so it must come after the
                    // assignment above.
                    BuildAddressValueListListFirstLayer();
                    BuildAddressTypeListSecondLayer();

                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
                case eFrameModus.FEATURE_COMMAND_103:
                    if(AddressingAllowed)
                    {
                        eDeviceAddressType? nn = GetDeviceAddressTypeFromString((string)m_box_first_layer_address_type.Items[m_box_first_layer_address_type.SelectedIndex]);

                        m_current_address_5.m_device_address_type = nn == null ? m_use_global ? eDeviceAddressType.USE_GLOBAL : eDeviceAddressType.BROADCAST : nn.Value;
                        m_last_5.m_device_address_type = m_current_address_5.m_device_address_type.Value;
                    }
                    else
                    {
                        if(m_use_global)
                            m_current_address_5.m_device_address_type = eDeviceAddressType.USE_GLOBAL;
                        else
                            m_current_address_5.m_device_address_type = eDeviceAddressType.BROADCAST;
                    }

                    BuildAddressValueListListFirstLayer();
                    BuildAddressTypeListSecondLayer();

                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
                case eFrameModus.EVENT_103:
                    if(AddressingAllowed)
                    {
                        eEventAddressTypeFirstPart? nn = GetEventAddressTypeFirstFromString((string)m_box_first_layer_address_type.Items[m_box_first_layer_address_type.SelectedIndex]);

                        // An unparsable first part becomes VALUE with global use and SHORT_ADDRESS
                        // without it. Without global use an event therefore always has a real
                        // first part.
                        m_current_address_6_first_part =
                            nn == null ?
                                m_use_global ? eEventAddressTypeFirstPart.VALUE : eEventAddressTypeFirstPart.SHORT_ADDRESS
                                : nn.Value;
                        m_last_6.m_event_address_type_first = m_current_address_6_first_part;
                    }
                    else
                    {
                        if(m_use_global)
                            m_current_address_6_first_part = eEventAddressTypeFirstPart.VALUE;
                        else
                            m_current_address_6_first_part = eEventAddressTypeFirstPart.SHORT_ADDRESS;
                    }

                    // Recomputes the combined type while the second part still holds its old
                    // value. The following second-layer rebuild triggers
                    // SecondLayerAddressTypeChanged, which stores the new second part and
                    // recomputes again. Example: short address with instance number moves to group
                    // address, so this call yields VALUE; the rebuild then selects instance type
                    // and the result becomes GROUP_INSTANCE_GROUP.
                    m_current_address_6.m_event_address_type = GetEventAddressFromParts();

                    BuildAddressValueListListFirstLayer();
                    BuildAddressTypeListSecondLayer();

                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
                case eFrameModus.COMMAND_105:
                    if(AddressingAllowed)
                    {
                        eDevice105AddressType? nn = GetDevice105AddressTypeFromString((string)m_box_first_layer_address_type.Items[m_box_first_layer_address_type.SelectedIndex]);

                        // With global use off, an unparsable item in COMMAND_105 falls back to
                        // broadcast to control gear.
                        m_current_address_7.m_device_address_type = nn == null ? m_use_global ? eDevice105AddressType.USE_GLOBAL : eDevice105AddressType.BROADCAST_CONTROL_GEAR : nn.Value;
                        m_last_7.m_device_address_type = m_current_address_7.m_device_address_type.Value;

                    }
                    else
                    {
                        if(m_use_global)
                            m_current_address_7.m_device_address_type = eDevice105AddressType.USE_GLOBAL;
                        else
                            m_current_address_7.m_device_address_type = eDevice105AddressType.BROADCAST_CONTROL_GEAR;
                    }

                    BuildAddressValueListListFirstLayer();
                    BuildAddressTypeListSecondLayer();

                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
                default:
                    if(AddressingAllowed)
                    {
                        eDeviceAddressType? nn = GetDeviceAddressTypeFromString((string)m_box_first_layer_address_type.Items[m_box_first_layer_address_type.SelectedIndex]);

                        // COMMAND_102 applies the same parse-and-fallback rule to
                        // m_current_address_2.
                        m_current_address_2.m_device_address_type = nn == null ? m_use_global ? eDeviceAddressType.USE_GLOBAL : eDeviceAddressType.BROADCAST : nn.Value;
                        m_last_2.m_device_address_type = m_current_address_2.m_device_address_type.Value;

                    }
                    else
                    {
                        if(m_use_global)
                            m_current_address_2.m_device_address_type = eDeviceAddressType.USE_GLOBAL;
                        else
                            m_current_address_2.m_device_address_type = eDeviceAddressType.BROADCAST;
                    }

                    BuildAddressValueListListFirstLayer();
                    BuildAddressTypeListSecondLayer();

                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
            }
        }

        /// <summary>
        /// Stores the selected index as the address value for types that take one and remembers it
        /// under that type's field. Types without a value store null; in EVENT_103 they store null
        /// or 0. It reads the type written by FirstLayerAddressTypeChanged, which ran before the
        /// value list was built.
        /// </summary>
        private void FirstLayerAddressValueChanged(object sender, EventArgs e)
        {
            if(m_active == false)
                return;

            if(m_box_first_layer_address_value == null)
                return;

            switch(m_frame_modus)
            {
                case eFrameModus.DEVICE_COMMAND_103:
                    if(AddressingAllowed)
                    {
                        switch(m_current_address_3.m_device_address_type)
                        {
                            case eDeviceAddressType.GROUP_ADDRESS:
                                // SelectedIndex equals the address because the list holds 0 to n-1
                                // in order. Example: selecting the item "17" in the short-address
                                // list gives index 17, and 17 is stored.
                                m_current_address_3.m_device_address_value = m_box_first_layer_address_value.SelectedIndex;
                                m_last_3.m_group_address = m_current_address_3.m_device_address_value.Value;

                                break;
                            case eDeviceAddressType.SHORT_ADDRESS:
                                m_current_address_3.m_device_address_value = m_box_first_layer_address_value.SelectedIndex;
                                m_last_3.m_short_address = m_current_address_3.m_device_address_value.Value;

                                break;
                            default:
                                // Broadcast-like and global types carry no value.
                                m_current_address_3.m_device_address_value = null;
                                break;
                        }
                    }
                    else
                    {
                        m_current_address_3.m_device_address_value = null;
                    }

                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
                case eFrameModus.INSTANCE_COMMAND_103:
                    if(AddressingAllowed)
                    {
                        switch(m_current_address_4.m_device_address_type)
                        {
                            case eDeviceAddressType.GROUP_ADDRESS:
                                m_current_address_4.m_device_address_value = m_box_first_layer_address_value.SelectedIndex;
                                m_last_4.m_group_address = m_current_address_4.m_device_address_value.Value;

                                break;
                            case eDeviceAddressType.SHORT_ADDRESS:
                                m_current_address_4.m_device_address_value = m_box_first_layer_address_value.SelectedIndex;
                                m_last_4.m_short_address = m_current_address_4.m_device_address_value.Value;

                                break;
                            default:
                                m_current_address_4.m_device_address_value = null;
                                break;
                        }
                    }
                    else
                    {
                        m_current_address_4.m_device_address_value = null;
                    }

                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
                case eFrameModus.FEATURE_COMMAND_103:
                    if(AddressingAllowed)
                    {
                        switch(m_current_address_5.m_device_address_type)
                        {
                            case eDeviceAddressType.GROUP_ADDRESS:
                                m_current_address_5.m_device_address_value = m_box_first_layer_address_value.SelectedIndex;
                                m_last_5.m_group_address = m_current_address_5.m_device_address_value.Value;

                                break;
                            case eDeviceAddressType.SHORT_ADDRESS:
                                m_current_address_5.m_device_address_value = m_box_first_layer_address_value.SelectedIndex;
                                m_last_5.m_short_address = m_current_address_5.m_device_address_value.Value;

                                break;
                            default:
                                m_current_address_5.m_device_address_value = null;
                                break;
                        }
                    }
                    else
                    {
                        m_current_address_5.m_device_address_value = null;
                    }

                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
                case eFrameModus.EVENT_103:
                    if(AddressingAllowed)
                    {
                        // Every event first part writes into the same m_event_address_value_1 slot
                        // but is remembered under its own field.
                        switch(m_current_address_6_first_part)
                        {
                            case eEventAddressTypeFirstPart.GROUP_ADDRESS:
                                m_current_address_6.m_event_address_value_1 = m_box_first_layer_address_value.SelectedIndex;
                                m_last_6.m_group_address = m_current_address_6.m_event_address_value_1.Value;

                                break;
                            case eEventAddressTypeFirstPart.SHORT_ADDRESS:
                                m_current_address_6.m_event_address_value_1 = m_box_first_layer_address_value.SelectedIndex;
                                m_last_6.m_short_address = m_current_address_6.m_event_address_value_1.Value;

                                break;
                            case eEventAddressTypeFirstPart.INSTANCE_GROUPS:
                                m_current_address_6.m_event_address_value_1 = m_box_first_layer_address_value.SelectedIndex;
                                m_last_6.m_instance_group_1 = m_current_address_6.m_event_address_value_1.Value;

                                break;
                            case eEventAddressTypeFirstPart.INSTANCE_TYPES:
                                m_current_address_6.m_event_address_value_1 = m_box_first_layer_address_value.SelectedIndex;
                                m_last_6.m_instance_type_1 = m_current_address_6.m_event_address_value_1.Value;

                                break;
                            default:
                                // A first part without a value stores null with global use and 0
                                // without it. The device modes store null in both cases.
                                if(m_use_global)
                                    m_current_address_6.m_event_address_value_1 = null;
                                else
                                    m_current_address_6.m_event_address_value_1 = 0;

                                break;
                        }
                    }
                    else
                    {
                        if(m_use_global)
                            m_current_address_6.m_event_address_value_1 = null;
                        else
                            m_current_address_6.m_event_address_value_1 = 0;
                    }

                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
                case eFrameModus.COMMAND_105:
                    if(AddressingAllowed)
                    {
                        switch(m_current_address_7.m_device_address_type)
                        {
                            case eDevice105AddressType.SHORT_ADDRESS_CONTROL_GEAR:
                                // The control gear and control device short addresses share the
                                // value slot but are remembered separately.
                                m_current_address_7.m_device_address_value = m_box_first_layer_address_value.SelectedIndex;
                                m_last_7.m_short_address_cg = m_current_address_7.m_device_address_value.Value;

                                break;
                            case eDevice105AddressType.SHORT_ADDRESS_CONTROL_DEVICE:
                                m_current_address_7.m_device_address_value = m_box_first_layer_address_value.SelectedIndex;
                                m_last_7.m_short_address_cd = m_current_address_7.m_device_address_value.Value;

                                break;
                            default:
                                m_current_address_7.m_device_address_value = null;
                                break;
                        }
                    }
                    else
                    {
                        m_current_address_7.m_device_address_value = null;
                    }

                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
                default:
                    if(AddressingAllowed)
                    {
                        switch(m_current_address_2.m_device_address_type)
                        {
                            case eDeviceAddressType.GROUP_ADDRESS:
                                m_current_address_2.m_device_address_value = m_box_first_layer_address_value.SelectedIndex;
                                m_last_2.m_group_address = m_current_address_2.m_device_address_value.Value;

                                break;
                            case eDeviceAddressType.SHORT_ADDRESS:
                                m_current_address_2.m_device_address_value = m_box_first_layer_address_value.SelectedIndex;
                                m_last_2.m_short_address = m_current_address_2.m_device_address_value.Value;

                                break;
                            default:
                                m_current_address_2.m_device_address_value = null;
                                break;
                        }
                    }
                    else
                    {
                        m_current_address_2.m_device_address_value = null;
                    }

                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
            }
        }

        /// <summary>
        /// Stores the second-layer type for the modes that have one, then rebuilds the second-layer
        /// value list, whose handler writes the value. Modes without a second layer only rebuild
        /// the "-" list and report the change.
        /// </summary>
        private void SecondLayerAddressTypeChanged(object sender, EventArgs e)
        {
            if(m_active == false)
                return;

            if(m_box_second_layer_address_type == null)
                return;

            switch(m_frame_modus)
            {
                // DEVICE_COMMAND_103 has no second layer; the rebuild only shows "-" and runs the
                // value handler.
                case eFrameModus.DEVICE_COMMAND_103:
                    BuildAddressValueListListSecondLayer();

                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
                case eFrameModus.INSTANCE_COMMAND_103:
                    if(AddressingAllowed)
                    {
                        switch(m_current_address_4.m_device_address_type)
                        {
                            // While the device part defers to the global address, the box shows
                            // "-" and is not read. The instance type is set to the global or
                            // broadcast marker, and the memory is left unchanged.
                            case eDeviceAddressType.USE_GLOBAL:
                                if(m_use_global)
                                    m_current_address_4.m_instance_address_type = eInstanceAddressType.USE_GLOBAL;
                                else
                                    m_current_address_4.m_instance_address_type = eInstanceAddressType.INSTANCE_BROADCAST;
                                break;
                            default:
                                // An unparsable entry falls back according to m_use_global, and
                                // the result, fallback included, is remembered.
                                eInstanceAddressType? mm = GetInstanceAddressTypeFromString((string)m_box_second_layer_address_type.Items[m_box_second_layer_address_type.SelectedIndex]);

                                m_current_address_4.m_instance_address_type = mm == null
                                    ? m_use_global ? eInstanceAddressType.USE_GLOBAL : eInstanceAddressType.INSTANCE_BROADCAST
                                    : mm.Value;

                                m_last_4.m_instance_address_type = m_current_address_4.m_instance_address_type.Value;
                                break;
                        }
                    }
                    else
                    {
                        if(m_use_global)
                            m_current_address_4.m_instance_address_type = eInstanceAddressType.USE_GLOBAL;
                        else
                            m_current_address_4.m_instance_address_type = eInstanceAddressType.INSTANCE_BROADCAST;
                    }

                    // The value list must follow the type assignment, because it reads
                    // m_current_address_4.m_instance_address_type to decide its entries.
                    BuildAddressValueListListSecondLayer();

                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
                case eFrameModus.FEATURE_COMMAND_103:
                    if(AddressingAllowed)
                    {
                        switch(m_current_address_5.m_device_address_type)
                        {
                            case eDeviceAddressType.USE_GLOBAL:
                                if(m_use_global)
                                    m_current_address_5.m_feature_address_type = eFeatureAddressType.USE_GLOBAL;
                                else
                                    m_current_address_5.m_feature_address_type = eFeatureAddressType.FEATURE_BROADCAST;
                                break;
                            default:
                                eFeatureAddressType? mm = GetFeatureAddressTypeFromString((string)m_box_second_layer_address_type.Items[m_box_second_layer_address_type.SelectedIndex]);

                                m_current_address_5.m_feature_address_type = mm == null
                                    ? m_use_global ? eFeatureAddressType.USE_GLOBAL : eFeatureAddressType.FEATURE_BROADCAST
                                    : mm.Value;
                                m_last_5.m_feature_address_type = m_current_address_5.m_feature_address_type.Value;

                                break;
                        }
                    }
                    else
                    {
                        if(m_use_global)
                            m_current_address_5.m_feature_address_type = eFeatureAddressType.USE_GLOBAL;
                        else
                            m_current_address_5.m_feature_address_type = eFeatureAddressType.FEATURE_BROADCAST;
                    }

                    BuildAddressValueListListSecondLayer();

                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
                case eFrameModus.EVENT_103:
                    if(AddressingAllowed)
                    {
                        switch(m_current_address_6_first_part)
                        {
                            // With a VALUE first part the box shows only "-", so it is not parsed.
                            case eEventAddressTypeFirstPart.VALUE:
                                if(m_use_global)
                                    m_current_address_6_second_part = eEventAddressTypeSecondPart.VALUE;
                                else
                                    m_current_address_6_second_part = eEventAddressTypeSecondPart.INSTANCE_NUMBERS;
                                break;
                            default:
                                // Reads the selected second-part string, which is one of the
                                // entries offered for the current first part.
                                eEventAddressTypeSecondPart? nn = GetEventAddressTypeSecondFromString((string)m_box_second_layer_address_type.Items[m_box_second_layer_address_type.SelectedIndex]);

                                m_current_address_6_second_part =
                                    nn == null
                                        ? m_use_global ? eEventAddressTypeSecondPart.VALUE : eEventAddressTypeSecondPart.INSTANCE_NUMBERS
                                        : nn.Value;

                                // This assignment can overwrite the memory with a part the user
                                // did not pick, for example the single "instance type" entry
                                // offered after group address.
                                m_last_6.m_event_address_type_second = m_current_address_6_second_part;
                                break;
                        }
                    }
                    else
                    {
                        if(m_use_global)
                            m_current_address_6_second_part = eEventAddressTypeSecondPart.VALUE;
                        else
                            m_current_address_6_second_part = eEventAddressTypeSecondPart.INSTANCE_NUMBERS;
                    }

                    // Recomputes the combined event type now that both parts are current. After a
                    // first-layer change, this is the value that remains.
                    m_current_address_6.m_event_address_type = GetEventAddressFromParts();

                    BuildAddressValueListListSecondLayer();

                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
                case eFrameModus.COMMAND_105:
                    BuildAddressValueListListSecondLayer();

                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
                default:
                    BuildAddressValueListListSecondLayer();

                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
            }
        }

        /// <summary>
        /// Stores the second-layer value in the mode's address object and remembers it under the
        /// field for the current second-layer type. Modes without a second layer only report the
        /// change.
        /// </summary>
        private void SecondLayerAddressValueChanged(object sender, EventArgs e)
        {
            if(m_active == false)
                return;

            if(m_box_second_layer_address_value == null)
                return;

            switch(m_frame_modus)
            {
                // DEVICE_COMMAND_103 has no second-layer value to store.
                case eFrameModus.DEVICE_COMMAND_103:
                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
                case eFrameModus.INSTANCE_COMMAND_103:
                    if(AddressingAllowed)
                    {
                        switch(m_current_address_4.m_device_address_type)
                        {
                            // There is no local instance value while the device part defers to the
                            // global address.
                            case eDeviceAddressType.USE_GLOBAL:
                                m_current_address_4.m_instance_address_value = null;
                                break;
                            default:
                                switch(m_current_address_4.m_instance_address_type)
                                {
                                    case eInstanceAddressType.INSTANCE_NUMBER:
                                        // SelectedIndex is the value, since the list holds 0 to 31
                                        // in order. Number, group and type share
                                        // m_instance_address_value but keep separate memories.
                                        m_current_address_4.m_instance_address_value = m_box_second_layer_address_value.SelectedIndex;
                                        m_last_4.m_instance_number = m_current_address_4.m_instance_address_value.Value;
                                        break;
                                    case eInstanceAddressType.INSTANCE_GROUP:
                                        m_current_address_4.m_instance_address_value = m_box_second_layer_address_value.SelectedIndex;
                                        m_last_4.m_instance_group = m_current_address_4.m_instance_address_value.Value;
                                        break;
                                    case eInstanceAddressType.INSTANCE_TYPE:
                                        m_current_address_4.m_instance_address_value = m_box_second_layer_address_value.SelectedIndex;
                                        m_last_4.m_instance_type = m_current_address_4.m_instance_address_value.Value;
                                        break;
                                    default:
                                        m_current_address_4.m_instance_address_value = null;
                                        break;
                                }

                                break;
                        }
                    }
                    else
                    {
                        m_current_address_4.m_instance_address_value = null;
                    }

                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
                case eFrameModus.FEATURE_COMMAND_103:
                    if(AddressingAllowed)
                    {
                        switch(m_current_address_5.m_device_address_type)
                        {
                            case eDeviceAddressType.USE_GLOBAL:
                                m_current_address_5.m_feature_address_value = null;
                                break;
                            default:
                                switch(m_current_address_5.m_feature_address_type)
                                {
                                    case eFeatureAddressType.FEATURE_ON_INSTANCE_NUMBER:
                                        m_current_address_5.m_feature_address_value = m_box_second_layer_address_value.SelectedIndex;
                                        m_last_5.m_feature_instance_number = m_current_address_5.m_feature_address_value.Value;
                                        break;
                                    case eFeatureAddressType.FEATURE_ON_INSTANCE_GROUP:
                                        m_current_address_5.m_feature_address_value = m_box_second_layer_address_value.SelectedIndex;
                                        m_last_5.m_feature_instance_group = m_current_address_5.m_feature_address_value.Value;
                                        break;
                                    case eFeatureAddressType.FEATURE_ON_INSTANCE_TYPE:
                                        m_current_address_5.m_feature_address_value = m_box_second_layer_address_value.SelectedIndex;
                                        m_last_5.m_feature_instance_type = m_current_address_5.m_feature_address_value.Value;
                                        break;
                                    default:
                                        m_current_address_5.m_feature_address_value = null;
                                        break;
                                }

                                break;
                        }
                    }
                    else
                    {
                        m_current_address_5.m_feature_address_value = null;
                    }

                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
                case eFrameModus.EVENT_103:
                    if(AddressingAllowed)
                    {
                        switch(m_current_address_6_first_part)
                        {
                            case eEventAddressTypeFirstPart.SHORT_ADDRESS:
                            case eEventAddressTypeFirstPart.GROUP_ADDRESS:
                            case eEventAddressTypeFirstPart.INSTANCE_GROUPS:
                            case eEventAddressTypeFirstPart.INSTANCE_TYPES:
                                switch(m_current_address_6_second_part)
                                {
                                    // The event second value goes into m_event_address_value_2.
                                    // Instance type and instance number each keep their own
                                    // memory, so the one-entry lists restore correctly.
                                    case eEventAddressTypeSecondPart.INSTANCE_TYPES:
                                        m_current_address_6.m_event_address_value_2 = m_box_second_layer_address_value.SelectedIndex;
                                        m_last_6.m_instance_type = m_current_address_6.m_event_address_value_2.Value;

                                        break;
                                    case eEventAddressTypeSecondPart.INSTANCE_NUMBERS:
                                        m_current_address_6.m_event_address_value_2 = m_box_second_layer_address_value.SelectedIndex;
                                        m_last_6.m_instance_number = m_current_address_6.m_event_address_value_2.Value;

                                        break;
                                    default:
                                        // A second part without a value stores null with global
                                        // use and 0 without it, as in the first layer.
                                        if(m_use_global)
                                            m_current_address_6.m_event_address_value_2 = null;
                                        else
                                            m_current_address_6.m_event_address_value_2 = 0;

                                        break;
                                }

                                break;
                            // A VALUE first part never offers a second value, so only the
                            // global-dependent null or 0 is stored.
                            default:
                                if(m_use_global)
                                    m_current_address_6.m_event_address_value_2 = null;
                                else
                                    m_current_address_6.m_event_address_value_2 = 0;

                                break;
                        }
                    }
                    else
                    {
                        if(m_use_global)
                            m_current_address_6.m_event_address_value_2 = null;
                        else
                            m_current_address_6.m_event_address_value_2 = 0;
                    }

                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
                // COMMAND_105 has no second layer; the change is only reported.
                case eFrameModus.COMMAND_105:
                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
                default:
                    if(m_address_changed_callback != null)
                        m_address_changed_callback();
                    break;
            }
        }

        /// <summary>
        /// Registers GlobalAddressChangedCallback for all six global address kinds, whatever the
        /// frame mode. It must be called separately after construction, and it does nothing when
        /// global use is off or no mediator was given.
        /// </summary>
        public void Init()
        {
            if(m_use_global && m_mediator_wrapper != null)
            {
                m_mediator_wrapper.AddGlobalAddress2ChangedCallback(GlobalAddressChangedCallback);
                m_mediator_wrapper.AddGlobalAddress3ChangedCallback(GlobalAddressChangedCallback);
                m_mediator_wrapper.AddGlobalAddress4ChangedCallback(GlobalAddressChangedCallback);
                m_mediator_wrapper.AddGlobalAddress5ChangedCallback(GlobalAddressChangedCallback);
                m_mediator_wrapper.AddGlobalAddress6ChangedCallback(GlobalAddressChangedCallback);
                m_mediator_wrapper.AddGlobalAddress7ChangedCallback(GlobalAddressChangedCallback);
            }
        }

        /// <summary>
        /// Switching the handler on rebuilds from the first layer, which reruns the cascade and
        /// refreshes the address object from the remembered choices. Switching it off makes that
        /// build return at once, leaving the boxes as they are.
        /// </summary>
        public void SetActive(bool active)
        {
            m_active = active;

            BuildAddressTypeListFirstLayer();
        }

        /// <summary>
        /// Only matters while the current mode has no meta. The rebuild then shows or hides the
        /// address choices to match the new flag.
        /// </summary>
        public void SetAllowAddressingWithoutMeta(bool allow)
        {
            m_allow_addressing_without_meta = allow;

            BuildAddressTypeListFirstLayer();
        }

        /// <summary>
        /// Returns the live address object only when this handler serves COMMAND_102, addressing is
        /// allowed and a local type is selected. Null means there is no local address, either
        /// because addressing is off or because the global address applies. The result is not a
        /// copy, so later selections change it in place.
        /// </summary>
        public cAddressInformation2 GetCurrentSelectedAddress2()
        {
            if(m_frame_modus == eFrameModus.COMMAND_102 && AddressingAllowed && m_current_address_2.m_device_address_type != eDeviceAddressType.USE_GLOBAL)
                return m_current_address_2;

            return null;
        }

        public cAddressInformation3 GetCurrentSelectedAddress3()
        {
            // Same rule for DEVICE_COMMAND_103: a USE_GLOBAL device type gives null.
            if(m_frame_modus == eFrameModus.DEVICE_COMMAND_103 && AddressingAllowed && m_current_address_3.m_device_address_type != eDeviceAddressType.USE_GLOBAL)
                return m_current_address_3;

            return null;
        }

        public cAddressInformation4 GetCurrentSelectedAddress4()
        {
            if(m_frame_modus == eFrameModus.INSTANCE_COMMAND_103 && AddressingAllowed && m_current_address_4.m_device_address_type != eDeviceAddressType.USE_GLOBAL)
                return m_current_address_4;

            return null;
        }

        public cAddressInformation5 GetCurrentSelectedAddress5()
        {
            if(m_frame_modus == eFrameModus.FEATURE_COMMAND_103 && AddressingAllowed && m_current_address_5.m_device_address_type != eDeviceAddressType.USE_GLOBAL)
                return m_current_address_5;

            return null;
        }

        /// <summary>
        /// Events use VALUE as the global marker, so an incomplete pair of parts also gives null.
        /// </summary>
        public cAddressInformation6 GetCurrentSelectedAddress6()
        {
            if(m_frame_modus == eFrameModus.EVENT_103 && AddressingAllowed && m_current_address_6.m_event_address_type != eEventAddressType.VALUE)
                return m_current_address_6;

            return null;
        }

        /// <summary>
        /// COMMAND_105 compares against the USE_GLOBAL of eDevice105AddressType.
        /// </summary>
        public cAddressInformation7 GetCurrentSelectedAddress7()
        {
            if(m_frame_modus == eFrameModus.COMMAND_105 && AddressingAllowed && m_current_address_7.m_device_address_type != eDevice105AddressType.USE_GLOBAL)
                return m_current_address_7;

            return null;
        }

        /// <summary>
        /// Ignored unless the handler serves COMMAND_102. Storing a new meta, or null to fall back
        /// to m_allow_addressing_without_meta, rebuilds every layer because use_address may have
        /// changed.
        /// </summary>
        public void SetCurrentCommandMeta2(cDALICommand2MetaInfo meta_2)
        {
            if(m_frame_modus == eFrameModus.COMMAND_102)
            {
                m_current_meta_2 = meta_2;
                BuildAddressTypeListFirstLayer();
            }
        }

        /// <summary>
        /// Same pattern for DEVICE_COMMAND_103. The rebuild restores the remembered choices, so
        /// moving between commands that all allow addressing keeps the last address.
        /// </summary>
        public void SetCurrentCommandMeta3(cDALICommand3MetaInfo meta_3)
        {
            if(m_frame_modus == eFrameModus.DEVICE_COMMAND_103)
            {
                m_current_meta_3 = meta_3;
                BuildAddressTypeListFirstLayer();
            }
        }

        public void SetCurrentCommandMeta4(cDALICommand4MetaInfo meta_4)
        {
            if(m_frame_modus == eFrameModus.INSTANCE_COMMAND_103)
            {
                m_current_meta_4 = meta_4;
                BuildAddressTypeListFirstLayer();
            }
        }

        public void SetCurrentCommandMeta5(cDALICommand5MetaInfo meta_5)
        {
            if(m_frame_modus == eFrameModus.FEATURE_COMMAND_103)
            {
                m_current_meta_5 = meta_5;
                BuildAddressTypeListFirstLayer();
            }
        }

        public void SetCurrentCommandMeta6(cDALICommand6MetaInfo meta_6)
        {
            if(m_frame_modus == eFrameModus.EVENT_103)
            {
                m_current_meta_6 = meta_6;
                BuildAddressTypeListFirstLayer();
            }
        }

        /// <summary>
        /// Same pattern for COMMAND_105. Meta passed for any other mode is dropped without effect.
        /// </summary>
        public void SetCurrentCommandMeta7(cDALICommand7MetaInfo meta_7)
        {
            if(m_frame_modus == eFrameModus.COMMAND_105)
            {
                m_current_meta_7 = meta_7;
                BuildAddressTypeListFirstLayer();
            }
        }
    }
}
