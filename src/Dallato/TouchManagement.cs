using System;
using UnityEngine;
using Dallato;
using System.Reflection;
using Assets.Code.Utils;

namespace Dallato
{
	public class EventInfo
	{
	
	}
	
    /// <summary>
    /// Contains the info about current or recent touch event
    /// </summary>
    public class TouchInfo : EventInfo
    {
        /// <summary>
        /// Never assigned, so it always holds 0.
        /// </summary>
        public static readonly int LeftMouseButton;

        /// <summary>
        /// Do event update
        /// </summary>
        /// <param name="ti"></param>
        public delegate void UpdateHandler(TouchInfo ti);

        /// <summary>
        /// Id of touch (not necessary)
        /// </summary>
        public int id;

        /// <summary>
        /// Occurs then touch info is updated
        /// </summary>
        public event UpdateHandler onUpdate;
        /// <summary>
        /// Current phase of event
        /// </summary>
        public Phase phase;

        /// <summary>
        /// Where event occurs
        /// </summary>
        public Vector3 startPosition;

        /// <summary>
        /// Current position
        /// </summary>
        public Vector3 position;

        /// <summary>
        /// Calls before event change fields
        /// </summary>
        public void Update()
        {
            if (onUpdate != null)
            {
                onUpdate(this);
            }
        }


        /// <summary>
        /// Event phases
        /// </summary>
        public enum Phase
        {
            Begin = 1,
            Move = 2, 
            End = 3,
            /// <summary>
            /// Invalid is -1, outside the 1 to 3 range of the real phases.
            /// </summary>
            Invalid = -1   
        }
        
        /// <summary>
        /// Where event occurs (units)
        /// </summary>
        public Vector3 rawPosition;
    }

    /// <summary>
    /// Supponts tweening material properties for widget
    /// </summary>
    [AddComponentMenu("Dallato/Tweener")]
    public class Tweener : MonoBehaviour
    {
        /// <summary>
        /// Singleton instance of tweener 
        /// </summary>
        private static Tweener instance;
        
        /// <summary>
        /// Sooduushestvuyushee pervoe sooduushestvo
        /// </summary>
        private Tween root;
        
        /// <summary>
        /// Sushestvuyushee v nastoyashee vremya posledneye
        /// </summary>
        private Tween lastTween;

        private void Awake()
        {
            // The last Tweener to wake becomes the instance. The static tween methods throw if no
            // Tweener has woken yet.
            instance = this;
            // root is an empty sentinel that is never updated. It keeps previousTween non-null for
            // every real tween, so removal needs no head special case.
            root = new Tween();
            lastTween = root;
        }
	
        private void Update()
        {
            // A tween may remove itself during its Update. RemoveTween leaves the removed node's
            // nextTween intact, so iteration still reaches the following tween.
            for (Tween tween = root.nextTween; tween != null; tween = tween.nextTween)
            {
                tween.Update();
            }
        }

        private void AddTween(Tween tween)
        {
            lastTween.nextTween = tween;
            tween.previousTween = lastTween;
            lastTween = tween;
        }

        private void RemoveTween(Tween tween)
        {
            tween.previousTween.nextTween = tween.nextTween;
            if (tween.nextTween != null)
            {
                tween.nextTween.previousTween = tween.previousTween;
            }
            else 
            {
                // Removing the tail moves lastTween back so later AddTween calls link after a live
                // node.
                lastTween = tween.previousTween;
            }
        }

        /// <summary>
        /// Creates the fixed position tween for object
        /// </summary>
        /// <param name="target">Game object with material</param>
        /// <param name="length">Length of tween in seconds</param>
        /// <param name="curve">Animation curve</param>
        /// <param name="begin">Begin position</param>
        /// <param name="end">End position</param>
        /// <param name="callback">Action have being called after transition is complete</param>
        public static FixedPositionTween TweenPosition(GameObject target, float length, AnimationCurve curve, Vector3 begin, Vector3 end, Action callback = null) {
            var tween = new FixedPositionTween();
            tween.BaseSetup(target, length, curve);
            tween.begin = begin;
            tween.end = end;
            tween.callback = callback;
            instance.AddTween(tween);
            return tween;
        }
        
        public static AlphaTween TweenAlpha(GameObject target, float length, AnimationCurve curve, float begin, float end, Action callback = null) {
            var tween = new AlphaTween();
            tween.BaseSetup(target, length, curve);
            tween.begin = begin;
            tween.end = end;
            tween.callback = callback;
            instance.AddTween(tween);
            return tween;
        }

        /// <summary>
        /// Remove tween from list without processing
        /// </summary>
        public static void Kill(Tween tween)
        {
            // The isActive guard makes Kill idempotent; unlinking the same tween twice would
            // corrupt the neighbours' links.
            if (tween.isActive)
            {
                tween.isActive = false;
                instance.RemoveTween(tween);
            }
        }
    }
    
    /// <summary>
    /// Base class for tweens
    /// </summary>
	public class Tween {

        /// <summary>
        /// Ссылка на предыдущий твин
        /// </summary>
        public Tween previousTween;
        
        /// <summary>
        /// Ссылка на следущий твен
        /// </summary>
		public Tween nextTween;
        
        /// <summary>
        /// Have tween alive
        /// </summary>
        public bool isActive;
        
        /// <summary>
        /// Target game object
        /// </summary>
        public GameObject target;
        
        public Widget targetWidget;
        
        /// <summary>
        /// Animation curve
        /// </summary>
        public AnimationCurve curve;
        
        /// <summary>
        /// Method to call after tween ends
        /// </summary>
        public Action callback;
        
        protected float startTime;
        protected float endTime;
        protected float progress;
        protected float value;
        
        public void BaseSetup(GameObject target, float length, AnimationCurve curve) {
            this.target = target;
            this.curve = curve;
            this.targetWidget = target.GetComponent<Widget>();
            startTime = Time.time;
            endTime = startTime + length;
            isActive = true;
        }
	
        /// <summary>
        /// Updates transition every frame
        /// </summary>
        public void Update()
        {
            if (!isActive) return;
            // Normalised time, clamped to 0 to 1. Example: a 2-second tween 0.5 seconds in gives
            // progress 0.25.
            progress = Mathf.Clamp01((Time.time - startTime) / (endTime - startTime));
            value = curve.Evaluate(progress);
            Evaluate();
            if (progress >= 1) {
                // The tween is unlinked before the callback, so the callback can start new tweens
                // or kill others without touching this one.
                Tweener.Kill(this);
                if (callback != null) callback();
            }
        }
	
        /// <summary>
        /// Fast transfer transition to end value
        /// </summary>
        public void FinishImmediately() {
            if (!isActive) return;
            // Jumps to the end value and unlinks without invoking callback.
            progress = 1;
            value = curve.Evaluate(1);
            Evaluate();
            Tweener.Kill(this);
        }
	
        /// <summary>
        /// Kill the transition
        /// </summary>
        public void Kill()
        {
            Tweener.Kill(this);
        }

        /// <summary>
        /// Apply transition to target material
        /// </summary>
        protected virtual void Evaluate()
        {
        }
    }

    /// <summary>
    /// Tweens position between two key values
    /// </summary>
    public class FixedPositionTween : Tween {

        /// <summary>
        /// Begin value
        /// </summary>
        public Vector3 begin;
        
        /// <summary>
        /// End value
        /// </summary>
        public Vector3 end;
	
        protected override void Evaluate() {
            base.Evaluate();
            // The curve value is not clamped, so curves going below 0 or above 1 overshoot begin
            // and end.
            Vector3 pos1 = begin + (end - begin) * value;
            if (targetWidget != null)
            {
                targetWidget.Revalidate();
                targetWidget.SetWorldPosition(pos1);
            }
            else
            {
                target.transform.position = pos1;
            }
        }
    }

    public class AlphaTween : Tween
    {
        public float begin; 
        public float end;

        protected override void Evaluate()
        {
            base.Evaluate();

            float a = begin + (end - begin) * value;
            // Without a Widget on the target, the alpha tween changes nothing.
            if (targetWidget != null)
            {
                Color color = targetWidget.Color;
                color.a = a;
                targetWidget.Color = color;
            }
        }
    }
}
