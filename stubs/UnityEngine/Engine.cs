// Stand-in for the Unity engine: the frame loop that the engine player runs. Not part of the real engine's API;
// the host (example/) and the tests call Engine.Frame to run one frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Object> pendingDestroys = new List<Object>();
        private static readonly Queue<Action> mainThreadActions = new Queue<Action>();


        internal static void Register(MonoBehaviour mb)
        {
            behaviours.Add(mb);
        }

        /// <summary>Queues an action to run on the frame loop's thread at the start of the next frame.</summary>
        internal static void Post(Action action)
        {
            lock (mainThreadActions) mainThreadActions.Enqueue(action);
        }

        /// <summary>Runs one frame: Start for new behaviours, Update, coroutines, LateUpdate, then destroys.</summary>
        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            while (true)
            {
                Action a;
                lock (mainThreadActions)
                {
                    if (mainThreadActions.Count == 0) break;
                    a = mainThreadActions.Dequeue();
                }
                Safe(a);
            }
            var active = behaviours.Where(b => !b.destroyed).ToList();
            foreach (var mb in active)
                if (!mb.started && mb.isActiveAndEnabled) { mb.started = true; Safe(() => mb.CallMessage("Start")); }
            foreach (var mb in active)
                if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Safe(() => mb.CallMessage("Update"));
            foreach (var mb in active)
            {
                if (mb.destroyed || !mb.gameObject.activeInHierarchy) continue;
                foreach (var co in mb.coroutines.ToArray()) co.Step();
            }
            foreach (var mb in active)
                if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Safe(() => mb.CallMessage("LateUpdate"));
            foreach (var target in pendingDestroys.ToArray())
            {
                pendingDestroys.Remove(target);
                DestroyNow(target);
            }
            behaviours.RemoveAll(b => b.destroyed);
        }

        private static void Safe(Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static void ScheduleDestroy(Object target) => pendingDestroys.Add(target);

        internal static void DestroyNow(Object target)
        {
            if (target.destroyed) return;
            switch (target)
            {
                case GameObject g:
                    var mbs = g.GetComponentsInChildren<MonoBehaviour>(true);
                    foreach (var mb in mbs)
                        if (mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) Safe(() => mb.CallMessage("OnDisable"));
                    foreach (var mb in mbs)
                        if (mb.awoken) Safe(() => mb.CallMessage("OnDestroy"));
                    var transforms = g.transform.GetComponentsInChildren<Transform>(true);
                    foreach (var c in g.GetComponentsInChildren<Component>(true)) c.destroyed = true;
                    foreach (Transform t in transforms) t.gameObject.destroyed = true;
                    g.transform.SetParentSilently(null);
                    GameObject.all.RemoveAll(o => o.destroyed);
                    break;
                case MonoBehaviour mb:
                    if (mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) Safe(() => mb.CallMessage("OnDisable"));
                    if (mb.awoken) Safe(() => mb.CallMessage("OnDestroy"));
                    mb.StopAllCoroutines();
                    mb.destroyed = true;
                    mb.gameObject.components.Remove(mb);
                    break;
                // A Transform also lands here and is removed from its object, whereas Unity
                // refuses to destroy a Transform and logs an error.
                case Component c:
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                    break;
            }
        }

        /// <summary>Destroys every object of the scene, as closing the player does.</summary>
        public static void Shutdown()
        {
            foreach (var g in GameObject.all.Where(g => g.transform.parent == null).ToArray()) DestroyNow(g);
            behaviours.Clear();
            pendingDestroys.Clear();
            lock (mainThreadActions) mainThreadActions.Clear();
            Application.ResetQuit();
            Resources.ClearAdded();
        }
    }
}
