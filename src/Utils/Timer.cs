using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.Utils
{
    public static class Timer
    {
        private static readonly Dictionary<int, KeyValuePair<float, Action>> tasks = new Dictionary<int, KeyValuePair<float, Action>>();
        private static readonly HashSet<int> scaledTasks = new HashSet<int>();
        private static int lastTaskId;
        private static TaskRunner runner;

        /// <summary>
        /// Seconds since the application started.
        /// </summary>
        public static float TimeFromStart
        {
            get { return Time.realtimeSinceStartup; }
        }

        /// <summary>
        /// Runs the action once, on the first frame at least the given seconds from now. Returns the
        /// task's id for RemoveTask. With useUnscaledDeltaTime false the seconds are game time, which
        /// runs at Time.timeScale.
        /// </summary>
        public static int AddTask(Action action, float seconds, bool useUnscaledDeltaTime = true)
        {
            if (runner == null)
            {
                runner = new GameObject("Timer").AddComponent<TaskRunner>();
            }

            int id = ++lastTaskId;
            if (useUnscaledDeltaTime)
            {
                tasks[id] = new KeyValuePair<float, Action>(TimeFromStart + seconds, action);
            }
            else
            {
                tasks[id] = new KeyValuePair<float, Action>(Time.time + seconds, action);
                scaledTasks.Add(id);
            }
            return id;
        }

        /// <summary>
        /// A task that has run or was removed is ignored.
        /// </summary>
        public static void RemoveTask(int id)
        {
            tasks.Remove(id);
            scaledTasks.Remove(id);
        }

        private class TaskRunner : MonoBehaviour
        {
            private void Update()
            {
                var due = new List<int>();
                foreach (var task in tasks)
                {
                    if (task.Value.Key <= (scaledTasks.Contains(task.Key) ? Time.time : TimeFromStart))
                    {
                        due.Add(task.Key);
                    }
                }

                // A task may add or remove others while it runs.
                due.Sort();
                foreach (int id in due)
                {
                    KeyValuePair<float, Action> task;
                    if (tasks.TryGetValue(id, out task))
                    {
                        tasks.Remove(id);
                        scaledTasks.Remove(id);
                        task.Value();
                    }
                }
            }
        }
    }
}
