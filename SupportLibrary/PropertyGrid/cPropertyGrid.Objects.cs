using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace SupportLibrary.PropertyGrid
{
    public static partial class cPropertyGrid
    {
        /// <summary>A value shown in the grid with a text, a description and a status colour.</summary>
        public class cPropertyObject
        {
            public static readonly Color STATUS_OK = Color.FromArgb(0, 170, 0);
            public static readonly Color STATUS_WARNING = Color.Orange;
            public static readonly Color STATUS_NOT_OK = Color.Red;
            public static readonly Color STATUS_UNKNOWN = Color.Gray;
            public const string NOT_AVAILABLE_STRING = "n.a.";

            /// <summary>The label as entry index (0 based) of a collection.</summary>
            public virtual string GetDisplayName(int? index)
            {
                return index.HasValue ? "[" + index.Value.ToString() + "]" : GetType().Name;
            }

            public virtual string GetDescription()
            {
                return "";
            }

            public virtual Color? GetStatusColor()
            {
                return null;
            }

            /// <summary>The value cannot be changed.</summary>
            public virtual bool IsReadOnly()
            {
                return true;
            }

            /// <summary>The grid shows the entry as read-only (greyed).</summary>
            public virtual bool IsShowReadOnly()
            {
                return true;
            }

            public virtual Type GetPropertyType()
            {
                return GetType();
            }

            public override string ToString()
            {
                return GetDescription();
            }
        }

        /// <summary>A list of property objects that the grid shows as the entries of one expandable entry.</summary>
        [TypeConverter(typeof(cPropertyCollectionConverter))]
        public class cPropertyCollection
        {
            public string m_collection_name_value;
            public Color? m_status_color;
            public string m_status_color_text;
            private List<cPropertyObject> m_items = new List<cPropertyObject>();

            public cPropertyCollection(string collection_name_value, Color? status_color, string status_color_text)
            {
                m_collection_name_value = collection_name_value;
                m_status_color = status_color;
                m_status_color_text = status_color_text;
            }

            public int Count
            {
                get { return m_items.Count; }
            }

            public void Add(cPropertyObject item)
            {
                m_items.Add(item);
            }

            public override string ToString()
            {
                return m_status_color_text + m_collection_name_value;
            }

            /// <summary>Expands a collection into one entry per property object.</summary>
            public class cPropertyCollectionConverter : ExpandableObjectConverter
            {
                public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
                {
                    cPropertyCollection collection = (cPropertyCollection)value;
                    PropertyDescriptor[] properties = new PropertyDescriptor[collection.m_items.Count];
                    for (int i = 0; i < properties.Length; i++)
                        properties[i] = new cItemDescriptor(collection, i);
                    return new PropertyDescriptorCollection(properties);
                }
            }

            /// <summary>One entry of the collection, named and described by its property object.</summary>
            private class cItemDescriptor : PropertyDescriptor
            {
                private cPropertyCollection m_collection;
                private int m_index;

                public cItemDescriptor(cPropertyCollection collection, int index)
                    : base("item" + index.ToString(), null)
                {
                    m_collection = collection;
                    m_index = index;
                }

                private cPropertyObject Item
                {
                    get { return m_collection.m_items[m_index]; }
                }

                public override string DisplayName
                {
                    get { return Item.GetDisplayName(m_index); }
                }

                public override string Description
                {
                    get { return Item.GetDescription(); }
                }

                public override Type ComponentType
                {
                    get { return typeof(cPropertyCollection); }
                }

                public override Type PropertyType
                {
                    get { return Item.GetPropertyType(); }
                }

                public override bool IsReadOnly
                {
                    get { return Item.IsShowReadOnly(); }
                }

                // The converter and editor are those of the property object's own class.
                public override TypeConverter Converter
                {
                    get { return TypeDescriptor.GetConverter(Item); }
                }

                public override object GetEditor(Type editor_base_type)
                {
                    return TypeDescriptor.GetEditor(Item, editor_base_type);
                }

                public override object GetValue(object component)
                {
                    return Item;
                }

                public override void SetValue(object component, object value)
                {
                    if (!Item.IsReadOnly() && value is cPropertyObject)
                        m_collection.m_items[m_index] = (cPropertyObject)value;
                }

                public override bool CanResetValue(object component)
                {
                    return false;
                }

                public override void ResetValue(object component)
                {
                }

                public override bool ShouldSerializeValue(object component)
                {
                    return false;
                }
            }
        }

        /// <summary>Shows the text of a property object and does not expand it.</summary>
        public class cPropertyObjectNoExpandableReadOnlyConverter : TypeConverter
        {
        }

        /// <summary>Shows the text of a property object, expandable when it has properties of its own.</summary>
        public class cPropertyObjectReadOnlyConverter : ExpandableObjectConverter
        {
            public override bool GetPropertiesSupported(ITypeDescriptorContext context)
            {
                return context != null && context.PropertyDescriptor != null && context.Instance != null
                    && context.PropertyDescriptor.GetValue(context.Instance) != null
                    && TypeDescriptor.GetProperties(context.PropertyDescriptor.GetValue(context.Instance)).Count > 0;
            }
        }

        /// <summary>Shows the text of a property object and its properties as entries.</summary>
        public class cPropertyObjectExpandableReadOnlyConverter : ExpandableObjectConverter
        {
        }

        /// <summary>An editor that edits nothing; with show_status it paints the status colour in front of the value.</summary>
        public class cPropertyObjectNonEditableEditor : UITypeEditor
        {
            private bool m_show_status;

            public cPropertyObjectNonEditableEditor()
                : this(false)
            {
            }

            public cPropertyObjectNonEditableEditor(bool show_status)
            {
                m_show_status = show_status;
            }

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.None;
            }

            public override bool GetPaintValueSupported(ITypeDescriptorContext context)
            {
                return m_show_status;
            }

            public override void PaintValue(PaintValueEventArgs e)
            {
                Color? color = null;
                if (e.Value is cPropertyObject)
                    color = ((cPropertyObject)e.Value).GetStatusColor();
                else if (e.Value is cPropertyCollection)
                    color = ((cPropertyCollection)e.Value).m_status_color;
                if (color.HasValue)
                {
                    using (SolidBrush brush = new SolidBrush(color.Value))
                        e.Graphics.FillRectangle(brush, e.Bounds);
                }
            }
        }

        public class cPropertyObjectNonEditableShowStatusEditor : cPropertyObjectNonEditableEditor
        {
            public cPropertyObjectNonEditableShowStatusEditor()
                : base(true)
            {
            }
        }

        public class cPropertyCollectionNonEditableEditor : cPropertyObjectNonEditableEditor
        {
        }

        public class cPropertyCollectionNonEditableShowStatusEditor : cPropertyObjectNonEditableEditor
        {
            public cPropertyCollectionNonEditableShowStatusEditor()
                : base(true)
            {
            }
        }
    }
}
