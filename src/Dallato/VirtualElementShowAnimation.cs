using System.Collections.Generic;
using System.Linq;
using Assets.Code;
using UnityEngine;

namespace Dallato
{
    /// <summary>
    /// Shows the entries of a virtual group when the group first lays them out: each object in view
    /// grows from nothing to its size, all together. Subclasses move the entries instead, or start
    /// them one after another. With holdUntilReleased the animation waits for
    /// ReleaseAnimation; ForceAnimation plays it again. OnAnimationFinished is told when every entry
    /// has finished.
    /// </summary>
    public class VirtualElementShowAnimation : MonoBehaviour
    {
        [SerializeField]
        protected VirtualElementGroup virtualGroup;
        [SerializeField]
        protected float time = 0.4f;
        [SerializeField]
        private bool holdUntilReleased;

        public OrderedDelegate<VirtualElementShowAnimation> OnAnimationFinished = new OrderedDelegate<VirtualElementShowAnimation>();

        private bool played;
        private bool released;

        protected virtual void Awake()
        {
            released = !holdUntilReleased;
            virtualGroup.OnLayoutChanged.Add(g => TryPlay());
        }

        public void ReleaseAnimation()
        {
            released = true;
            TryPlay();
        }

        public void ForceAnimation()
        {
            played = false;
            TryPlay();
        }

        private void TryPlay()
        {
            if (played || !released || virtualGroup.Layout == null)
            {
                return;
            }
            played = true;

            List<VirtualElement> shown = virtualGroup.elements.Where(e => e.gameObject != null).ToList();
            Semaphore semaphore = new Semaphore(shown.Count);
            for (int i = 0; i < shown.Count; i++)
            {
                GameObject target = shown[i].gameObject;
                Assets.Code.Tween show = Prepare(shown[i], target);
                TweenManager.Main.Add(target, semaphore.Decreament, new WaitTween(GetDelay(i)), show);
            }
            semaphore.OnRelease(true, () => OnAnimationFinished.Invoke(this));
        }

        /// <summary>
        /// How long the entry at this place among those shown waits before its animation starts.
        /// </summary>
        protected virtual float GetDelay(int order)
        {
            return 0;
        }

        /// <summary>
        /// Puts the entry's object where its animation starts and gives the tween that brings it to
        /// where it is now.
        /// </summary>
        protected virtual Assets.Code.Tween Prepare(VirtualElement element, GameObject target)
        {
            Vector3 scale = target.transform.localScale;
            target.transform.localScale = Vector3.zero;
            return new ScaleTween(TweenScaleMode.Local, scale, time);
        }
    }
}
