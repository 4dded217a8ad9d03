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
        internal readonly List<(string method, float time, float repeat)> invokes = new List<(string, float, float)>();


        internal void DoAwake()
        {
            awoken = true;
            Engine.Register(this);
            CallMessage("Awake");
        }

        internal static MethodInfo FindMessage(Type type, string name)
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

        /// <summary>Calls the message method of this name, if the behaviour has one. A coroutine message (IEnumerator) is started.</summary>
        internal void CallMessage(string name)
        {
            var m = FindMessage(GetType(), name);
            if (m == null) return;
            try
            {
                var result = m.Invoke(this, null);
                if (result is IEnumerator routine) StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            co.Step();
            return co;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine == null) return;
            routine.Stop();
            coroutines.Remove(routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var co in coroutines.ToArray())
                if (co.Runs(routine)) StopCoroutine(co);
        }

        public void StopAllCoroutines()
        {
            foreach (var co in coroutines.ToArray()) co.Stop();
            coroutines.Clear();
        }

        public void Invoke(string methodName, float time) => invokes.Add((methodName, Time.time + time, -1f));


        public void CancelInvoke() => invokes.Clear();

        public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.method == methodName);

        public bool IsInvoking(string methodName) => invokes.Exists(i => i.method == methodName);

        public bool IsInvoking() => invokes.Count > 0;

        public static void print(object message) => Debug.Log(message);

        /// <summary>Runs the Invoke calls that are due.</summary>
        internal void RunInvokes()
        {
            for (int i = 0; i < invokes.Count; i++)
            {
                var (method, time, repeat) = invokes[i];
                if (time > Time.time) continue;
                if (repeat >= 0) invokes[i] = (method, time + Math.Max(repeat, 0.0001f), repeat);
                else invokes.RemoveAt(i--);
                var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                m?.Invoke(this, null);
            }
        }
    }
}
