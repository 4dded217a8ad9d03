// Stand-in for the Unity engine (its serializer's defaults): as in the engine, a component's serialized fields of a
// [Serializable] class type are never null; a new component gets a fresh instance in each one left null.
using System;
using System.Reflection;

namespace UnityEngine
{
    internal static class SerializedData
    {
        internal static void CreateMissing(Component component)
        {
            for (var type = component.GetType(); type != null && type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
            {
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (f.IsInitOnly || f.GetCustomAttribute<NonSerializedAttribute>() != null || f.GetValue(component) != null) continue;
                    var t = f.FieldType;
                    if (!t.IsClass || t.IsAbstract || !t.IsDefined(typeof(SerializableAttribute), false) || typeof(Object).IsAssignableFrom(t)) continue;
                    if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) continue;
                    f.SetValue(component, Activator.CreateInstance(t, true));
                }
            }
        }
    }
}
