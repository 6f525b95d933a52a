using System;
using System.ComponentModel;
using System.Reflection;
using System.Reflection.Emit;

namespace SupportLibrary.Reflection
{
    /// <summary>
    /// Late bound access to members. type names the type (or interface) to bind through; null
    /// takes the instance's own type. A null instance addresses static members of type.
    /// </summary>
    public static class cReflection
    {
        private const BindingFlags ALL = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        private static object Invoke(string name, BindingFlags flags, object[] parameters, object instance, Type type)
        {
            if (type == null)
                type = instance.GetType();
            return type.InvokeMember(name, flags | BindingFlags.Public | (instance == null ? BindingFlags.Static : BindingFlags.Instance), null, instance, parameters);
        }

        public static object InvokeMethod(string name, object[] parameters, object instance, Type type = null)
        {
            return Invoke(name, BindingFlags.InvokeMethod, parameters, instance, type);
        }

        public static object GetProperty(string name, object instance, Type type = null)
        {
            return Invoke(name, BindingFlags.GetProperty, null, instance, type);
        }

        public static T GetProperty<T>(string name, object instance, Type type = null)
        {
            return (T)GetProperty(name, instance, type);
        }

        /// <summary>Returns false when the property cannot be set.</summary>
        public static bool SetProperty(string name, object value, object instance, Type type = null)
        {
            try
            {
                Invoke(name, BindingFlags.SetProperty, new object[] { value }, instance, type);
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>The value of a field, or of a property of that name.</summary>
        public static T GetValue<T>(string name, object instance, Type type = null)
        {
            return (T)Invoke(name, BindingFlags.GetField | BindingFlags.GetProperty, null, instance, type);
        }

        public static void AddEvent(string name, Delegate handler, object instance, Type type = null)
        {
            (type ?? instance.GetType()).GetEvent(name).AddEventHandler(instance, handler);
        }

        public static void RemoveEvent(string name, Delegate handler, object instance, Type type = null)
        {
            (type ?? instance.GetType()).GetEvent(name).RemoveEventHandler(instance, handler);
        }

        /// <summary>An empty method with the signature of delegate_type, to be filled with IL.</summary>
        public static DynamicMethod GetDynamicMethod(string name, Type delegate_type, Type owner)
        {
            MethodInfo invoke = delegate_type.GetMethod("Invoke");
            ParameterInfo[] parameters = invoke.GetParameters();
            Type[] parameter_types = new Type[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
                parameter_types[i] = parameters[i].ParameterType;
            return new DynamicMethod(name, invoke.ReturnType, parameter_types, owner);
        }

        public static object CreateInstance(Type type, object[] parameters = null)
        {
            return Activator.CreateInstance(type, parameters);
        }

        public static PropertyInfo FindProperty(string name, Type type)
        {
            return type.GetProperty(name, ALL);
        }

        public static MethodInfo FindMethod(string name, Type type)
        {
            return type.GetMethod(name, ALL);
        }

        /// <summary>The properties of type; with attribute_type only those carrying that attribute.</summary>
        public static PropertyInfo[] CollectProperties(Type type, Type attribute_type, BindingFlags flags)
        {
            PropertyInfo[] properties = type.GetProperties(flags);
            if (attribute_type == null)
                return properties;
            return Array.FindAll(properties, p => p.IsDefined(attribute_type, true));
        }

        /// <summary>The attributes of type T on the property; null without a property.</summary>
        public static T[] GetPropertyAttributes<T>(PropertyInfo property)
        {
            if (property == null)
                return null;
            return Array.ConvertAll(property.GetCustomAttributes(typeof(T), true), a => (T)a);
        }

        /// <summary>The DisplayName attribute's text, or else the property's name.</summary>
        public static string GetPropertyDisplayName(PropertyInfo property)
        {
            DisplayNameAttribute[] names = GetPropertyAttributes<DisplayNameAttribute>(property);
            if (names.Length > 0)
                return names[0].DisplayName;
            return property.Name;
        }
    }
}
