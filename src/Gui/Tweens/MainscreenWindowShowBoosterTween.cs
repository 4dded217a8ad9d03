/*
 * Animates a received time booster flying into its slot on the main screen. Animate records the
 * element, shows the blende and arms a 0.6s countdown in unscaled time. Update then starts the
 * tweens, which pop the booster sprite from zero to three times its scale near the element's icon
 * and settle it on the icon. Afterwards nearby objects shake with power falling off by distance.
 * OnFinish restores the sprite, notifies the booster model and raises onFinished, and
 * IsDuringAnimation reports true from Animate until then.
 */
using System;
using UnityEngine;

namespace Assets.Code.Gui.Tweens
{
    public class MainscreenWindowShowBoosterTween : MonoBehaviour
    {
        [SerializeField] private AssetBundleObjects.AssetBundleSpriteQuadContent boosterSprite;
        [SerializeField] private Vector3 initBoosterShift = new Vector3(0f, 0f, 0f);

        [SerializeField] private float maxShakePower = 0.03f;
        [SerializeField] private float maxShakeDistance = 2f;
        [SerializeField] private float shakeTime = 0.2f;

        [SerializeField] private GameObject[] objectsToShake;
        [SerializeField] private ParticleSystem particles;
        [SerializeField] private GameObject blende;

        /// <summary>
        /// Resting transform captured when the animation starts and written back in OnFinish.
        /// </summary>
        private Vector3 initScale;
        private Vector3 initPosition;
        
        /// <summary>
        /// World position of the element, used as the point that shake strength is measured from.
        /// </summary>
        private Vector2 shakeCenter;

        private View.Elements.TimeBoosterElement element;

        private bool doAnimate;

        private float timeToAnimation;

        private bool isDuringAnimation = false;

        public event Action onStarted;
        public event Action onFinished;

        /// <summary>
        /// The sprite starts hidden and is shown only while the animation runs.
        /// </summary>
        void Awake()
        {
            boosterSprite.gameObject.SetActive(false);
        }

        private void Update()
        {
            if (doAnimate)
            {
                // Unscaled time keeps the countdown running even when Time.timeScale is 0 or
                // reduced.
                timeToAnimation -= Time.unscaledDeltaTime;

                if (timeToAnimation < 0)
                {
                    // The flag is cleared before starting, so the animation begins once per
                    // Animate call.
                    doAnimate = false;
                    StartAnimation();
                }
            }
        }

        public void Animate(View.Elements.TimeBoosterElement element)
        {
            this.element = element;
            this.doAnimate = true;
            this.timeToAnimation = 0.6f;
            // Set at once, not when tweens start, so callers see the animation as busy during the
            // 0.6s wait.
            this.isDuringAnimation = true;
            this.blende.SetActive(true);
        }

        private void StartAnimation()
        {
            // Captures the sprite's resting scale and position. OnFinish restores them, and the
            // pop scale targets are multiples of initScale.
            this.initScale = this.boosterSprite.transform.localScale;
            this.initPosition = this.boosterSprite.transform.position;
            this.boosterSprite.gameObject.SetActive(true);
            this.boosterSprite.AssetBundleEntryModel = this.element.Model.Content.SmallIcon;

            // Starting from zero scale makes the sprite grow out of nothing.
            this.boosterSprite.transform.localScale = Vector3.zero;

            shakeCenter = element.transform.position;

            this.particles.Play();

            onStarted?.Invoke();

           
            // The scale track goes from 0 to 3× initScale over 0.35s, pauses 0.1s, then returns to
            // initScale over 0.25s, 0.7s in total. The position track moves to the icon plus
            // initBoosterShift over 0.25s, pauses 0.2s, then onto the icon over 0.25s, also 0.7s.
            // Both targets are offset by -0.3 on z.
            var scaleTween3 = new ScaleTween(TweenScaleMode.Local, 3f * this.initScale, 0.35f, true, TweenDynamic.SoftExpire);
            var scaleTween2 = new ScaleTween(TweenScaleMode.Local, 1f * this.initScale, 0.25f, true, TweenDynamic.LinearAccelerate);
            var positionTween1_1 = new PositionTween(TweenPositionMode.Global, this.element.BoosterIconPosition + this.initBoosterShift + new Vector3(0f, 0f, -0.3f), 0.25f, true, TweenDynamic.SoftExpire);
            var positionTween1_2 = new PositionTween(TweenPositionMode.Global, this.element.BoosterIconPosition + new Vector3(0f, 0f, -0.3f), 0.25f, true, TweenDynamic.LinearAccelerate);
            
            TweenHelper.RunConcurrent(this.boosterSprite.gameObject, 
                new Tween[][] {
                    new Tween[] { scaleTween3, new WaitTween(0.1f), scaleTween2 }, 
                    new Tween[] { positionTween1_1, new WaitTween(0.20f), positionTween1_2 } 
                }, (evt) => 
                {
                    // The particles stop when the first move step ends, well before the whole
                    // sequence finishes.
                    if(evt.Type == TweenEventType.TweenFinished)
                    {
                        if(evt.Target == positionTween1_1)
                        {
                            this.particles.Stop();
                        }
                    }
                },
                () => {
                    Shake(OnFinish);
                });
        }

        void Shake(Action onFinish)
        {
            // The semaphore counts pending shakes. Each non-null target increments it and its
            // shake completion decrements it, and OnRelease is then given onFinish.
            Semaphore semaphore = new Semaphore(0);

            Assets.Code.Utils.Sound.PlaySoundEffect(Assets.Code.Enums.SoundName.SWOOSH_1, false);

            for (int i = 0; i < objectsToShake.Length; i++)
            {
                var target = objectsToShake[i];

                // Null entries are skipped and never counted, so they cannot hold up completion.
                if (target != null)
                {
                    semaphore.Increament(1);

                    var distance = Vector2.Distance(target.transform.position, shakeCenter);
                    // Power falls linearly with distance: InverseLerp(maxShakeDistance, 0, d) is 1
                    // at d = 0 and 0 at or beyond maxShakeDistance. With the defaults 0.03 and 2,
                    // a target 0.5 away gets 0.03 × 0.75 = 0.0225.
                    var power = maxShakePower * Mathf.InverseLerp(maxShakeDistance, 0, distance);

                    var shakeTween = new ShakeTween(TweenPositionMode.Global, new Vector3(power, power, 0), shakeTime);

                    TweenManager.Main.Add(target, () => { semaphore.Decreament(); }, new Tween[] { shakeTween });
                }
            }

            semaphore.OnRelease(true, onFinish);
        }


        void OnFinish()
        {
            // Resets the sprite so the next Animate starts from the same resting state.
            this.boosterSprite.transform.position = this.initPosition;
            this.boosterSprite.transform.localScale = this.initScale;
            this.boosterSprite.gameObject.SetActive(false);

            // Tells the booster model its receive animation is complete before the blende hides
            // and onFinished fires.
            element.Model.NotifyReceiveAnimationFinished();

            blende.SetActive(false);

            this.isDuringAnimation = false;

            onFinished?.Invoke();
        }

        public bool IsDuringAnimation()
        {
            return this.isDuringAnimation;
        }
    }
}
