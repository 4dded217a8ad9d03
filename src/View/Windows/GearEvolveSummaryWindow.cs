/*
 * Shows a rod after evolving, with an evolve animation on the rod panel and an evolved text that
 * appears when the animation completes. A tap on the backdrop raises blendeClicked only after the
 * animator has reported its Finished state. Until then, taps are left unhandled.
 */
using System;
using UnityEngine;
using Dallato;
using Dallato.Input.Events;
using Assets.Code.Model.Player;
using Assets.Code.View.Elements.Gear;
using Assets.Code.Controllers.Animators;

namespace Assets.Code.View.Windows
{
	public class GearEvolveSummaryWindow : Gui.Window, Dallato.ISetupable<RodModel>
	{
	    [SerializeField]
	    private RodPanel rod;
	    [SerializeField]
	    private TextContent evolvedText;
        [SerializeField]
        private GameObject blende;
        [SerializeField]
        private Animator animator;

        public event Action blendeClicked;

        /// <summary>
        /// The animator behaviour's Finished listener sets this flag; until then, backdrop taps are
        /// not consumed.
        /// </summary>
        private bool animationFinished = false;

        protected override void Awake()
        {
            base.Awake();
            blende.GetGestureHandlers().tap.Add(OnBlendeClicked);
            SetEvolvedTextVisibility(false);
            // GetBehaviour returns the first behaviour of this type on the animator's controller.
            // Its Finished listener marks the end of the animation.
            animator.GetBehaviour<OnStateEnterEventAnimatorBehaviour>().SetListener("Finished", () => { animationFinished = true; });
        }

        public void Setup(RodModel model)
	    {
	        rod.Setup(model);
	    }
	    
        public void LockRodPanel()
        {
            rod.SetPanelLocked(true);
        }

	    public void SetEvolvedTextVisibility(bool isVisible)
	    {
	        evolvedText.gameObject.SetActive(isVisible);
	    }

	    public void AnimateEvolve()
	    {
	        // The callback runs when the rod panel's animation ends. It reveals the text and
	        // unlocks the panel that LockRodPanel locked.
	        rod.AnimateEvolve(() =>
	        {
	            SetEvolvedTextVisibility(true);
	            rod.SetPanelLocked(false);
	        });
	    }

        private bool OnBlendeClicked(TapInfo ti)
        {
            // Returning true reports the tap as handled. Before the animation ends, or with no
            // subscriber, the tap is returned as unhandled.
            if (animationFinished && blendeClicked != null)
            {
                blendeClicked();
                return true;
            }

            return false;
        }
	}
}
