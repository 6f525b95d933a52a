/*
 * Builds the descriptions that link grid cells to the values they show and edit. cIDAttribute tags
 * public instance properties with an id and a display conversion.
 * cDataGridPropertyDescription.GetPropertyDescriptionList scans a type by reflection and makes one
 * unbound template per tagged property, choosing a cell type from the property type. GetInstance
 * copies a template and binds it to one object, after which GetValue and SetValue read and write
 * that object's property through reflection. The base cDataGridValueDescription instead holds the
 * value itself, or reaches it through the get and set delegates when they are assigned.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SupportLibrary.List;
using SupportLibrary.Reflection;

namespace PelvoLia.DataGridView
{
    /// <summary>
    /// Marks a property for the grid with an id and a display conversion.
    /// GetPropertyDescriptionList looks for this attribute, or a subclass of it, and takes only the
    /// first one it finds on each property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class cIDAttribute : Attribute
    {
        public object m_id;
        public eConvertToValue m_convert_type;

        /// <summary>
        /// GetPropertyDescriptionList reads the id through TypeId rather than m_id, so this
        /// override is what hands the attribute's id to the descriptions.
        /// </summary>
        public override object TypeId { get { return m_id; } }

        public cIDAttribute(object id)
        {
            m_id = id;
            // NONE makes cDataGridCell.ConvertToValue return the raw value unchanged.
            m_convert_type = eConvertToValue.NONE;
        }

        public cIDAttribute(object id, eConvertToValue convert_type)
        {
            m_id = id;
            m_convert_type = convert_type;
        }
    }



    /// <summary>
    /// Describes one grid value: its header name, the cell class to build, its id and the display
    /// conversion.
    /// </summary>
    public class cDataGridValueDescription
    {
        public string m_display_name;
        public Type m_cell_type;
        public object m_id;
        public eConvertToValue m_convert_type;

        /// <summary>
        /// Without delegates this field is the value itself. With delegates it is the object handed
        /// to them. In cDataGridPropertyDescription it is the object whose property is read and
        /// written.
        /// </summary>
        public object m_access_object;

        public delegate object dGetValue(object access_object);
        public dGetValue m_get_value;

        public delegate void dSetValue(object new_value, object access_object);
        public dSetValue m_set_value;


        public cDataGridValueDescription(string display_name, Type cell_type, object id,
            eConvertToValue convert_type, object access_object)
        {
            m_display_name = display_name;
            m_cell_type = cell_type;
            m_id = id;
            m_convert_type = convert_type;

            m_access_object = access_object;
        }


        /// <summary>
        /// The getter delegate wins when it is set; otherwise the stored object is the value.
        /// </summary>
        public virtual object GetValue()
        {
            if (m_get_value != null) return m_get_value(m_access_object);

            return m_access_object;
        }

        /// <summary>
        /// When there is no setter delegate, the stored object is replaced. If only a getter is
        /// set, later getter calls therefore receive the new value as their access object.
        /// </summary>
        public virtual void SetValue(object new_value)
        {
            if (m_set_value != null) m_set_value(new_value, m_access_object);
            else m_access_object = new_value;
        }
    }


  
    /// <summary>
    /// Binds a grid value to one public property of an object. Templates from
    /// GetPropertyDescriptionList carry no object and read as null until GetInstance binds them.
    /// </summary>
    public class cDataGridPropertyDescription : cDataGridValueDescription
    {
        public PropertyInfo m_property;


        /// <summary>
        /// Returns an empty list, never null, when the type has no properties tagged with
        /// ID_AttributeType. Untagged properties are skipped, so the list holds only tagged ones,
        /// in the order CollectProperties returns them.
        /// </summary>
        public static List<cDataGridPropertyDescription> GetPropertyDescriptionList<ID_AttributeType>(Type property_class)
            where ID_AttributeType : cIDAttribute
        {
            List<cDataGridPropertyDescription> prop_desc_list = new List<cDataGridPropertyDescription>();

            cDataGridPropertyDescription prop_desc_temp = null;

            // Only public instance properties are collected, so static or non-public properties
            // never get a column even when they are tagged.
            PropertyInfo[] pit = cReflection.CollectProperties(property_class, null, BindingFlags.Instance | BindingFlags.Public);
            if (pit != null)
            {
                string display_name;
                ID_AttributeType[] id_at;
                ID_AttributeType id_at_temp;
                object id;
                eConvertToValue convert_type;
                Type cell_type;

                foreach (PropertyInfo pi in pit)
                {
                    if (pi != null)
                    {
                        display_name = cReflection.GetPropertyDisplayName(pi);

                        id_at = cReflection.GetPropertyAttributes<ID_AttributeType>(pi);

                        id_at_temp = null;
                        // When a property carries several matching attributes, the first entry
                        // returned is used and the rest are ignored.
                        if (cListArrayCheck.ContainsAtLeastOneElement(id_at)) id_at_temp = id_at[0];

                        if (id_at_temp != null)
                        {
                            id = id_at_temp.TypeId;
                            convert_type = id_at_temp.m_convert_type;

                            // Any other property type keeps a null cell type. For example, a
                            // string, short or long property is still listed, but with no cell
                            // class.
                            cell_type = null;

                            // bool and bool? map to a check box. byte, ushort and int, including
                            // their nullable forms, map to a text box.
                            if ((pi.PropertyType == typeof(bool)) || (pi.PropertyType == typeof(bool?)))
                                cell_type = typeof(cDataGridCheckBox);
                            else if ((pi.PropertyType == typeof(byte)) || (pi.PropertyType == typeof(byte?)))
                                cell_type = typeof(cDataGridTextBox);
                            else if ((pi.PropertyType == typeof(ushort)) || (pi.PropertyType == typeof(ushort?)))
                                cell_type = typeof(cDataGridTextBox);
                            else if ((pi.PropertyType == typeof(int)) || (pi.PropertyType == typeof(int?)))
                                cell_type = typeof(cDataGridTextBox);

                            // The base constructor receives null as the access object, so this
                            // template reads as null until GetInstance gives it an object.
                            prop_desc_temp = new cDataGridPropertyDescription(display_name, cell_type, id, 
                                pi, convert_type);
                            prop_desc_list.Add(prop_desc_temp);
                        }
                    }
                }
            }

            return prop_desc_list;
        }


        /// <summary>
        /// Private, so descriptions can only come from GetPropertyDescriptionList or GetInstance.
        /// </summary>
        private cDataGridPropertyDescription(string display_name, Type cell_type, object id, PropertyInfo pi,
            eConvertToValue convert_type)
            : base(display_name, cell_type, id, convert_type, null)
        {
            m_property = pi;
        }


        /// <summary>
        /// Copies every field of the template and binds the copy to one object, so one template can
        /// serve many rows. The PropertyInfo is shared, not duplicated. Returns null when either
        /// argument is null.
        /// </summary>
        public static cDataGridPropertyDescription GetInstance(cDataGridPropertyDescription base_prop_desc, object property_access_object)
        {
            if ((base_prop_desc != null) && (property_access_object != null))
            {
                cDataGridPropertyDescription prop_desc = new cDataGridPropertyDescription(base_prop_desc.m_display_name, base_prop_desc.m_cell_type, 
                    base_prop_desc.m_id, base_prop_desc.m_property, base_prop_desc.m_convert_type);
                prop_desc.m_access_object = property_access_object;
                return prop_desc;
            }

            return null;
        }


        /// <summary>
        /// Ignores the base delegates and reads the property through reflection. Any exception from
        /// the getter is swallowed and gives null, just like an unbound description does.
        /// </summary>
        public override object GetValue()
        {
            if ((m_access_object != null) && (m_property != null))
            {
                try { return m_property.GetValue(m_access_object, null); }
                catch { }
            }

            return null;
        }

        /// <summary>
        /// A null new value is ignored, so a nullable property cannot be cleared this way. A value
        /// whose type matches the property is written directly. Other values are converted below,
        /// and any value that no branch accepts leaves the property unchanged.
        /// </summary>
        public override void SetValue(object new_property_value)
        {
            if ((m_access_object != null) && (m_property != null) && (new_property_value != null))
            {
                Type prop_type = m_property.PropertyType;
                Type new_val_type = new_property_value.GetType();

                // A boxed nullable reports its underlying type, so a bool written to a bool?
                // property does not match here. It is handled further down by the bool branch.
                if (prop_type == new_val_type)
                {
                    m_property.SetValue(m_access_object, new_property_value, null);
                }
                else
                {
                    string new_val_str;
                    // Text typed into a cell arrives as a string and is parsed into the property's
                    // integer type. Parsing and overflow errors are caught and leave the property
                    // unchanged; for example, "300" into a byte property writes nothing.
                    if (new_val_type == typeof(string))
                    {
                        new_val_str = (string)new_property_value;
                        if ((prop_type == typeof(bool)) || (prop_type == typeof(bool?)))
                        {
                            bool? new_val_bool = null;
                            // Only the exact lowercase words "yes" and "no" are accepted. "Yes",
                            // "true" or "1" leave the property unchanged.
                            try { if (new_val_str == "yes") new_val_bool = true; else if (new_val_str == "no") new_val_bool = false; }
                            catch { }

                            if (new_val_bool != null) m_property.SetValue(m_access_object, new_val_bool.Value, null);
                        }
                        else if ((prop_type == typeof(byte)) || (prop_type == typeof(byte?)))
                        {
                            byte? new_val_byte = null;
                            try { new_val_byte = Convert.ToByte(new_val_str); }
                            catch { }
                            if (new_val_byte != null) m_property.SetValue(m_access_object, new_val_byte.Value, null);
                        }
                        else if ((prop_type == typeof(ushort)) || (prop_type == typeof(ushort?)))
                        {
                            ushort? new_val_ushort = null;
                            try { new_val_ushort = Convert.ToUInt16(new_val_str); }
                            catch { }
                            if (new_val_ushort != null) m_property.SetValue(m_access_object, new_val_ushort.Value, null);
                        }
                        else if ((prop_type == typeof(short)) || (prop_type == typeof(short?)))
                        {
                            short? new_val_short = null;
                            try { new_val_short = Convert.ToInt16(new_val_str); }
                            catch { }
                            if (new_val_short != null) m_property.SetValue(m_access_object, new_val_short.Value, null);
                        }
                        else if ((prop_type == typeof(uint)) || (prop_type == typeof(uint?)))
                        {
                            uint? new_val_uint = null;
                            try { new_val_uint = Convert.ToUInt32(new_val_str); }
                            catch { }
                            if (new_val_uint != null) m_property.SetValue(m_access_object, new_val_uint.Value, null);
                        }
                        else if ((prop_type == typeof(int)) || (prop_type == typeof(int?)))
                        {
                            int? new_val_int = null;
                            try { new_val_int = Convert.ToInt32(new_val_str); }
                            catch { }
                            if (new_val_int != null) m_property.SetValue(m_access_object, new_val_int.Value, null);
                        }
                        else if ((prop_type == typeof(ulong)) || (prop_type == typeof(ulong?)))
                        {
                            ulong? new_val_ulong = null;
                            try { new_val_ulong = Convert.ToUInt64(new_val_str); }
                            catch { }
                            if (new_val_ulong != null) m_property.SetValue(m_access_object, new_val_ulong.Value, null);
                        }
                        else if ((prop_type == typeof(long)) || (prop_type == typeof(long?)))
                        {
                            long? new_val_long = null;
                            try { new_val_long = Convert.ToInt64(new_val_str); }
                            catch { }
                            if (new_val_long != null) m_property.SetValue(m_access_object, new_val_long.Value, null);
                        }
                    }

                    // These branches cover a bool or byte written to a property of the matching
                    // nullable type. A mismatch between numeric types, such as an int into a byte
                    // property, writes nothing.
                    bool new_val_bool_temp;
                    if (new_val_type == typeof(bool))
                    {
                        new_val_bool_temp = (bool)new_property_value;
                        if ((prop_type == typeof(bool)) || (prop_type == typeof(bool?)))
                        {
                            bool? new_val_bool = new_val_bool_temp;
                            if (new_val_bool != null) m_property.SetValue(m_access_object, new_val_bool.Value, null);
                        }
                    }
                    byte new_val_byte_temp;
                    if (new_val_type == typeof(byte))
                    {
                        new_val_byte_temp = (byte)new_property_value;
                        if ((prop_type == typeof(byte)) || (prop_type == typeof(byte?)))
                        {
                            byte? new_val_byte = new_val_byte_temp;
                            if (new_val_byte != null) m_property.SetValue(m_access_object, new_val_byte.Value, null);
                        }
                    }
                }
            }
        }
    }
}
