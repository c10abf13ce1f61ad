// Stand-in for the Unity engine: which fields Unity serializes, how a new component's fields start,
// and the field copy that Instantiate makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    internal static class Serialization
    {
        static readonly Assembly engine = typeof(Object).Assembly;

        // Public or [SerializeField] fields of serializable types; the stand-in's own components
        // keep all their state but what is marked [NonSerialized].
        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType) && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    if (t.Assembly == engine || ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && IsSerializable(f.FieldType))) yield return f;
                }
            }
        }

        static bool IsSerializable(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)) return true;
            // A nested array or List passes here because its element type is checked again, while
            // Unity does not serialize an array or List whose elements are themselves arrays or
            // Lists.
            if (ElementType(type) is Type element) return IsSerializable(element);
            return type.IsSerializable && !type.IsGenericType && type.Namespace?.StartsWith("System") != true;
        }

        internal static Type ElementType(Type type)
        {
            if (type.IsArray) return type.GetElementType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return type.GetGenericArguments()[0];
            return null;
        }

        internal static object MakeCollection(Type type, Type element, IList<object> items)
        {
            if (type.IsArray)
            {
                Array array = Array.CreateInstance(element, items.Count);
                for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                return array;
            }
            var list = (IList)Activator.CreateInstance(type);
            foreach (object item in items) list.Add(item);
            return list;
        }

        static bool IsPlainData(Type type)
        {
            return !type.IsPrimitive && !type.IsEnum && type != typeof(string) && !typeof(Object).IsAssignableFrom(type)
                && ElementType(type) == null && type.Assembly != engine;
        }

        // As Unity serializes a new component: a null string becomes "", a null array or list an
        // empty one, and so inside [Serializable] fields.
        internal static void Normalize(object target, int depth = 0)
        {
            if (depth > 6) return;
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                Type type = f.FieldType;
                object value = f.GetValue(target);
                if (type == typeof(string) && value == null) f.SetValue(target, "");
                else if (ElementType(type) is Type element && value == null) f.SetValue(target, MakeCollection(type, element, new List<object>()));
                else if (IsPlainData(type) && IsSerializable(type))
                {
                    if (value == null && type.GetConstructor(Type.EmptyTypes) == null) continue;
                    value ??= Activator.CreateInstance(type);
                    Normalize(value, depth + 1);
                    f.SetValue(target, value);
                }
            }
        }

        internal static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Fields(source.GetType()))
            {
                f.SetValue(target, CopyValue(f.GetValue(source), f.FieldType, map));
            }
        }

        // References inside the copied hierarchy point at the copy; others stay as they are.
        static object CopyValue(object value, Type type, Dictionary<Object, Object> map)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
            if (ElementType(type) is Type element)
            {
                return MakeCollection(type, element, ((IEnumerable)value).Cast<object>().Select(v => CopyValue(v, element, map)).ToList());
            }
            Type own = value.GetType();
            if (own.IsPrimitive || own.IsEnum || value is string) return value;
            object result = RuntimeHelpers.GetUninitializedObject(own);
            CopyFields(value, result, map);
            return result;
        }
    }
}
