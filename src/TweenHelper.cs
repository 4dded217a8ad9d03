using System;
using UnityEngine;

namespace Assets.Code
{
    public static class TweenHelper
    {
        /// <summary>
        /// Runs each track (a sequence of tweens) on the target at the same time; onEvent (may be
        /// null) hears of each tween that finishes, onFinish is called once every track has ended.
        /// </summary>
        public static void RunConcurrent(GameObject target, Tween[][] tracks, Action<TweenEvent> onEvent, Action onFinish)
        {
            int running = tracks.Length;
            if (running == 0)
            {
                onFinish?.Invoke();
                return;
            }

            foreach (Tween[] track in tracks)
            {
                TweenManager.Main.Add(target, onEvent, () =>
                {
                    if (--running == 0)
                    {
                        onFinish?.Invoke();
                    }
                }, track);
            }
        }
    }
}
