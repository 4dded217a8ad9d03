/*
 * Plays an experience gain. After initDelay it instantiates the star prefab StarsCount times at
 * TimeBetweenStars intervals, shaking after each star, and calls onFinish when all are done.
 * Timing values come from an ExpAnimationContentModel stored under "options" in the parameters.
 */
using System.Collections;
using Assets.Code.Model.Content;
using UnityEngine;

namespace Assets.Code.Gui.Tweens
{
    public class GainExpAnimation : TweenAnimation
    {
        [SerializeField] private float initDelay;

        [SerializeField] private TweenAnimation starAnimationPrefab;
        [SerializeField] private TweenAnimation shakeAnimation;
        
        protected override void DoRun(Hashtable parameters, System.Action onFinish)
        {
            var model = (ExpAnimationContentModel)parameters["options"];

            Wait(initDelay, 
                () => 
                {
                    // Before each star runs, its first tween's time is set to StartMoveTime. This
                    // requires the prefab to be a PositionAnimation with at least one tween.
                    RunOtherAnimationMultipleTimes(new RunAnimationMultipleTimesOptions
                    {
                        Count = model.StarsCount,
                        Order = RunAnimationMultipleTimesOptions.OrderMode.FixedTimeSteps,
                        TimeBetweenAnimations = model.TimeBetweenStars,
                        Creation = RunAnimationMultipleTimesOptions.CreationMode.Instantiate,
                        TargetAnimation = starAnimationPrefab,
                        AfterAnimation = (index, anim) => {
                            shakeAnimation.Run();
                        },
                        BeforeAnimation = (index, anim) => {
                            (anim as PositionAnimation).Tweens[0].Time = model.StartMoveTime;
                        }
                    }, onFinish);
                }
            );
        }
    }
}
