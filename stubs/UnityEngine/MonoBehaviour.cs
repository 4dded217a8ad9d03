// Stand-in for the Unity engine (MonoBehaviour): not the engine itself, only what the project calls.
// The lifecycle messages are found by name, as the engine does, and driven by Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        internal bool awoken;
        internal bool started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();


        internal void DoAwake()
        {
            awoken = true;
            Engine.Register(this);
            CallMessage("Awake");
        }

        private static MethodInfo FindMessage(Type type, string name)
        {
            lock (messages)
            {
                if (messages.TryGetValue((type, name), out var found)) return found;
                for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && m.GetParameters().Length == 0) { found = m; break; }
                    if (found != null) break;
                }
                messages[(type, name)] = found;
                return found;
            }
        }

        /// <summary>Calls the message method of this name, if the behaviour has one.</summary>
        internal void CallMessage(string name)
        {
            var m = FindMessage(GetType(), name);
            if (m == null) return;
            try
            {
                // A message written as an iterator, such as a coroutine Start, is only called here
                // and its enumerator is dropped, so its body never runs; the engine starts such a
                // message as a coroutine.
                m.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopAllCoroutines()
        {
            foreach (var co in coroutines.ToArray()) co.Stop();
            coroutines.Clear();
        }
    }
}
