using System;
using System.Collections.Generic;
using System.Reflection;
using Assets.Code.Gui.TemplatedInjectors;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Tests.Windows
{
    /// <summary>
    /// Stands for a window's prefab, which is not written: an object carrying the component, with a child for each
    /// object its serialized fields name, carrying the component named and given its own children alike (an injector's
    /// template carries its component). The object is inactive until the test has set what it needs.
    /// </summary>
    internal static class Prefab
    {
        /// <summary>
        /// This bounds the recursion, which also stops a component whose field holds its own type.
        /// Fields nested deeper stay null and are set by hand in the tests.
        /// </summary>
        private const int Depth = 5;

        public static T Make<T>() where T : Component
        {
            var root = new GameObject(typeof(T).Name);
            // The object starts inactive, so Awake and OnEnable wait until the test activates it
            // with its fields set.
            root.SetActive(false);
            var component = root.AddComponent<T>();
            Fill(component, Depth);
            return component;
        }

        private static void Fill(Component component, int depth)
        {
            if (depth == 0)
            {
                return;
            }
            foreach (FieldInfo field in SerializedFields(component.GetType()))
            {
                // Fields already holding an object are kept. Unity's null check also treats
                // destroyed objects as empty.
                if (field.GetValue(component) is Object assigned && assigned != null)
                {
                    continue;
                }
                Type type = field.FieldType;
                // A templated injector's "prefab" becomes a "template" child that carries the
                // injected component, itself filled one level down.
                if (field.Name == "prefab" && type == typeof(GameObject) && InjectedType(component.GetType()) is Type injected)
                {
                    var template = Child(component, "template");
                    Fill(template.AddComponent(injected), depth - 1);
                    field.SetValue(component, template);
                }
                else if (type == typeof(GameObject))
                {
                    field.SetValue(component, Child(component, field.Name));
                }
                else if (type == typeof(Transform))
                {
                    field.SetValue(component, Child(component, field.Name).transform);
                }
                else if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.ContainsGenericParameters)
                {
                    var child = Child(component, field.Name).AddComponent(type);
                    Fill(child, depth - 1);
                    field.SetValue(component, child);
                }
            }
        }

        private static GameObject Child(Component parent, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent.transform);
            return child;
        }

        private static Type InjectedType(Type type)
        {
            // An injector may derive from TemplatedInjector<T> through several bases, so the
            // type's ancestors are walked.
            for (; type != null; type = type.BaseType)
            {
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(TemplatedInjector<>))
                {
                    return type.GetGenericArguments()[0];
                }
            }
            return null;
        }

        private static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            // The walk stops at MonoBehaviour so Unity's own fields are never filled. DeclaredOnly
            // yields each level's fields once.
            for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Only fields Unity would serialize: public ones, or those marked
                    // [SerializeField].
                    if (field.IsPublic || field.GetCustomAttribute<SerializeField>() != null)
                    {
                        yield return field;
                    }
                }
            }
        }
    }
}
