// Stand-in for the Unity engine (the serializer): what it does to a component's serialized fields, i.e. the public
// fields and those marked [SerializeField]: a new component gets empty lists, arrays and strings and new instances of
// [Serializable] classes instead of nulls; Instantiate copies that data deeply, references into the copied hierarchy
// pointing at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Serializer
    {
        private const int MaxDepth = 7;

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly) continue;
                    if (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) yield return f;
                }
        }

        private static bool IsSerializableClass(Type t) =>
            t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t)
            && t != typeof(string) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;

        /// <summary>Value types, objects of the engine, strings, arrays, lists and [Serializable] classes.</summary>
        internal static bool IsSerializedType(Type t) =>
            t.IsValueType || typeof(Object).IsAssignableFrom(t) || t == typeof(string) || t.IsArray || IsList(t) || IsSerializableClass(t);

        /// <summary>
        /// A list of lists or of arrays also passes and gets copied, though Unity serializes no
        /// nested collections.
        /// </summary>
        private static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        internal static void FillDefaults(object target) => FillDefaults(target, 0);

        private static void FillDefaults(object target, int depth)
        {
            if (depth > MaxDepth) return;
            foreach (var f in SerializedFields(target.GetType()))
            {
                if (f.GetValue(target) != null) continue;
                var t = f.FieldType;
                if (t == typeof(string)) f.SetValue(target, "");
                else if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
                else if (IsList(t)) f.SetValue(target, Activator.CreateInstance(t));
                else if (IsSerializableClass(t))
                {
                    var value = Activator.CreateInstance(t, true);
                    FillDefaults(value, depth + 1);
                    f.SetValue(target, value);
                }
            }
        }

        internal static object Copy(object value, Dictionary<Object, Object> map, int depth)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _: return value;
            }
            var t = value.GetType();
            if (depth > MaxDepth || t.IsPrimitive || t.IsEnum) return value;
            if (t.IsValueType)
            {
                if (!t.IsSerializable) return value;
                object boxed = value;
                foreach (var f in SerializedFields(t)) f.SetValue(boxed, Copy(f.GetValue(boxed), map, depth + 1));
                return boxed;
            }
            if (value is Array array)
            {
                var copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Copy(array.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (IsList(t))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (var item in (IList)value) list.Add(Copy(item, map, depth + 1));
                return list;
            }
            if (IsSerializableClass(t))
            {
                var copy = Activator.CreateInstance(t, true);
                foreach (var f in SerializedFields(t)) f.SetValue(copy, Copy(f.GetValue(value), map, depth + 1));
                return copy;
            }
            return value;
        }
    }
}
