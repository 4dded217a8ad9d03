/*
 * Animates gaining anchors. It hides itself, waits initDelay, reappears, then instantiates the
 * hook prefab once per anchor at fixed time steps, shaking after each one. The parameters table
 * must hold an int under "count" and a ProgressBarAnimation under "progressBarAnim". The progress
 * bar runs only after every hook has finished and onFinish has been called.
 */
using Assets.Code.Model.Content;
using System.Collections;
using UnityEngine;
using System;

namespace Assets.Code.Gui.Tweens
{
    public class GainAnchorsTween : TweenAnimation
    {
        [SerializeField] private float initDelay = 1.5f;

        [SerializeField] private float timeBetweenAnimations = 0.5f;

        [SerializeField] private TweenAnimation hookAnimationPrefab;

        [SerializeField] private TweenAnimation shakeAnimation;

        protected override void DoRun(Hashtable parameters, System.Action onFinish)
        {
			// Hidden during the initial delay so nothing shows before the first hook.
			gameObject.SetActive(false);

            Wait(initDelay,
                () =>
                {
					gameObject.SetActive(true);
					// The (int) cast unboxes the "count" entry, so a missing or non-int value
					// throws when the delay ends rather than when DoRun starts.
					RunOtherAnimationMultipleTimes(new RunAnimationMultipleTimesOptions
                    {
						Count = (int)parameters["count"],
                        Order = RunAnimationMultipleTimesOptions.OrderMode.FixedTimeSteps,
                        TimeBetweenAnimations = timeBetweenAnimations,
                        Creation = RunAnimationMultipleTimesOptions.CreationMode.Instantiate,
                        TargetAnimation = hookAnimationPrefab,
                        AfterAnimation = (index, anim) =>
                        {
                            shakeAnimation.Run();
                            // Each instantiated hook is shown just before it plays and hidden
                            // right after, while the shared shake runs once per hook.
                            anim.gameObject.SetActive(false);
                            return;
                        },
                        BeforeAnimation = (index, anim) =>
                        {
                            anim.gameObject.SetActive(true);
                            return;
                        }
                    }, ()=>
                    {
                        onFinish();
                        ((ProgressBarAnimation)parameters["progressBarAnim"]).Run();
                    });
                    return;
                }
             );
        }
    }
}
