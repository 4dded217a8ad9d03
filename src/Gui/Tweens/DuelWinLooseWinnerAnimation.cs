using System.Collections;
using UnityEngine;
using Dallato = global::Dallato;

namespace Assets.Code.Gui.Tweens
{
    public class DuelWinLooseWinnerAnimation : MonoBehaviour
    {
        [SerializeField] private float delayBeforeAnimation = 0.3f;
        
        [SerializeField] private Animator animator;
        [Space]
        
        [SerializeField] private float sizeTime = 1;
        
        [SerializeField] private float sizeFactor = 1.3f;
        
        [SerializeField] private AnimationCurve sizeDynamic = AnimationCurve.Linear(0, 0, 1, 1);
        [Space]
        
        [SerializeField] private GameObject objToMove;
        
        [SerializeField] private float moveTime = 1;
        
        [SerializeField] private AnimationCurve moveDynamic = AnimationCurve.Linear(0, 0, 1, 1);
        [Space]
        
        [SerializeField] private Assets.Code.View.Elements.PlayerElement playerElement;

        [SerializeField] private GameObject blende;
        [Space]
        
        [SerializeField] private ShakeAnimation shake;

        [SerializeField] private GameObject[] hooks;

        /// <summary>
        /// Kept so the tween completion callback can restore and query the same slot that was
        /// hidden.
        /// </summary>
        private Assets.Code.View.Elements.Duel.DuelPlayerSlotElement element;

        public void StartAnimation(Model.Player.PlayerProfileModel playerModel, Assets.Code.View.Elements.Duel.DuelPlayerSlotElement element, int anchors, GameObject target, GameObject[] objectsToShake)
        {
			StartCoroutine(DoStartAnimation(playerModel, element, anchors, target, objectsToShake));
		}

        private IEnumerator DoStartAnimation(Model.Player.PlayerProfileModel playerModel, Assets.Code.View.Elements.Duel.DuelPlayerSlotElement element, int anchors, GameObject target, GameObject[] objectsToShake)
        {
            yield return new WaitForSeconds(delayBeforeAnimation);

            this.element = element;
            
            playerElement.Setup(playerModel);

			// The real slot stays hidden for the whole sequence and is shown again only in the
			// tween completion callback.
			element.gameObject.SetActive(false);
			animator.SetTrigger("winnerAnimation");

            // Reveals one hook per anchor, each after a 0.5s wait; indexing hooks[i] requires
            // anchors not to exceed hooks.Length. For example, 3 anchors reveal hooks[0] to
            // hooks[2] over 1.5s.
            for (int count = anchors, i = 0; i < count; i++)
            {
                yield return new WaitForSeconds(0.5f);
				hooks[i].GetComponentInChildren<Animator>().SetTrigger("showHook");
			}

			AnimatePlayerSlot(target, objectsToShake);

			yield break;
		}

		private void AnimatePlayerSlot(GameObject target, GameObject[] objectsToShake)
        {
			objToMove.GetComponent<Dallato::Widget>().suppressRevalidate = true;

            var objScale = objToMove.transform.localScale;

			// The size track grows the object to sizeFactor times its current scale over sizeTime,
			// then returns it to the captured scale over moveTime. For example, scale 1 with
			// factor 1.3 goes to 1.3 and back to 1.
			var sizeTween = new ScaleTween(TweenScaleMode.Local, sizeFactor * objScale, sizeTime, false, sizeDynamic.Evaluate);

			var scaleTween = new ScaleTween(TweenScaleMode.Local, objScale, moveTime, false, moveDynamic.Evaluate);

			// The position track first waits sizeTime, matching the grow step, so movement and
			// shrink-back share the same moveTime window.
			var waitTween = new WaitTween(sizeTime);
            var positionTween = new PositionTween(TweenPositionMode.Global, target.transform.position, moveTime, false, moveDynamic.Evaluate);

			TweenHelper.RunConcurrent(objToMove, new Tween[][] { 
                new Tween[] { sizeTween, scaleTween }, 
                new Tween[] { waitTween, positionTween } 
            }, null, () => 
				{
					// Runs once both tracks finish. The real slot returns and this animation
					// object is destroyed. The shake target list is then rebuilt from the slot's
					// objects plus the caller's extras and centred on the slot's profile.
					element.gameObject.SetActive(true);
					gameObject.SetActive(false);

                    Destroy(gameObject);

					shake.ObjectsToShake.Clear();
					shake.ObjectsToShake.AddRange(element.ObjectsToShake);
					shake.ObjectsToShake.AddRange(objectsToShake);

					shake.ShakeCenter.SetValue(element.GetProfileCenterWorldPosition());
					shake.Run();
				});

            // The blende fades to alpha 0.8 over 0.6s, holds for sizeTime, then fades to 0 over
            // 0.4s. This runs on its own, outside the concurrent move tracks.
            TweenManager.Main.Add(blende, new Tween[] { new AlphaTween(TweenColorMode.DallatoWidget, 0.8f, 0.6f), new WaitTween(sizeTime), new AlphaTween(TweenColorMode.DallatoWidget, 0, 0.4f) });
		}
	}
}
