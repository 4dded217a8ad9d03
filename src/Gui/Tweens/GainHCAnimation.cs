/*
 * Runs a gain animation in sequence: after initDelay the move animation plays, then the shake
 * animation. Both receive the same parameters table, and the caller's onFinish is handed to the
 * shake.
 */
using System.Collections;
using Assets.Code.Model.Content;
using UnityEngine;

namespace Assets.Code.Gui.Tweens
{
    public class GainHCAnimation : TweenAnimation
    {
        [SerializeField] private float initDelay;
        [SerializeField] private TweenAnimation moveAnimation;
        [SerializeField] private TweenAnimation shakeAnimation;
        
        protected override void DoRun(Hashtable parameters, System.Action onFinish)
        {
            var model = (ExpAnimationContentModel)parameters["options"];

            Wait(initDelay, 
                () => 
                {
                    moveAnimation.Run(parameters, () => 
                    {
                        shakeAnimation.Run(parameters, onFinish);
                    });
                });
        }
    }
}
