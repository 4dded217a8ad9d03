/*
 * Shows one fish's ranking as a scrolling list of entries, a card for the best entry and a card
 * for the player's own entry, then plays an entrance animation. The caller runs Setup first, which
 * hides the cards and the backdrop. It may then call one of the SetupInitialPosition methods to
 * place the cards at their start points. SetupRanking then fills in the data and, after a 0.25
 * second wait, starts DoAnimate. DoAnimate blocks input and waits on a three-count semaphore fed
 * by the best-card tween, the list's show animation and the player-card tween. Rod clicks from the
 * player card and every list row are forwarded through rodClicked.
 */
using System;
using System.Collections.Generic;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Ranking;
using Assets.Code.View.Elements;
using Dallato;
using Dallato.Input.Events;
using UnityEngine;

namespace Assets.Code.View.Windows
{
    public class FishDetailedRankWindow : Gui.Window, ISetupable<string>
    {
        /// <summary>
        /// Subscribers here receive rod clicks from the player card and from each created list row,
        /// because all of them add this delegate to their own rodClicked.
        /// </summary>
        public OrderedDelegate<Model.Player.RodModel, List<Model.Equipement.BasePerkModel>> rodClicked = new OrderedDelegate<Model.Player.RodModel, List<Model.Equipement.BasePerkModel>>();
        [SerializeField]
        private VirtualElementGroup virtualGroup;
        [SerializeField]
        private FishDetailedRankElement elementPrefab;
        [SerializeField]
        private FishDetailedRankElementInjector playerElementInjector;
        [SerializeField]
        private FishRankThumbailElementInjector mainElementInjector;
        [SerializeField]
        private Mask mask;
        [SerializeField]
        private VirtualElementShowAnimation showAnimation;
        [SerializeField]
        private Widget blende;

        [SerializeField]
        private float mainElementMoveTime = 0.5f;
        [SerializeField]
        private AnimationCurve animationDynamic = AnimationCurve.Linear(0, 0, 1, 1);
        [SerializeField]
        private float blendeFadeInTime = 0.3f;

        [SerializeField]
        private float playerElementMoveTime = 0.5f;
        [SerializeField]
        private AnimationCurve playerAnimationDynamic = AnimationCurve.Linear(0, 0, 1, 1);

        /// <summary>
        /// Start and end of the best card's slide. Both stay null unless SetupInitialPosition ran,
        /// and in that case AnimateMainElement skips the tween.
        /// </summary>
        private Vector3? initialPosition;
        private Vector3? targetPosition;
        /// <summary>
        /// End point of the player card's slide. Setup captures it from the card's current
        /// position, and SetupInitialPosition captures it again before offsetting the card.
        /// </summary>
        private Vector3 targetPlayerElementPosition;

        /// <summary>
        /// True from DoAnimate until all entrance tweens finish, which is the span during which
        /// input is blocked. OnDestroy reads it to release that lock.
        /// </summary>
        public bool isDuringAnimation = false;

        protected override void Awake()
        {
            base.Awake();

            playerElementInjector.Component.rodClicked += rodClicked;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // If the window is destroyed mid-animation, OnAnimationFinished never runs, and input
            // would stay blocked without this unlock.
            if (isDuringAnimation) Root.GetInstance().UnlockInput();
        }

        public void Setup(string fishId)
        {
            mainElementInjector.gameObject.SetActive(false);
            playerElementInjector.gameObject.SetActive(false);
            blende.gameObject.SetActive(false);
            playerElementInjector.gameObject.SetActive(false);

            // This is the player card's default target when no SetupInitialPosition call follows.
            targetPlayerElementPosition = playerElementInjector.Component.transform.position;
        }

        public void SetupInitialPosition(Vector3 position)
        {
            var mainElementTransform = mainElementInjector.Component.transform;
            var originalPosition = mainElementTransform.position;
            targetPosition = originalPosition;
            // Only x and y come from the given point while the card keeps its own z. The card
            // jumps there at once and later slides back to its layout position.
            initialPosition = new Vector3(position.x, position.y, originalPosition.z);
            mainElementTransform.position = initialPosition.Value;

            var playerElementTransform = playerElementInjector.Component.transform;
            var playerOriginalPosition = playerElementTransform.position;
            targetPlayerElementPosition = playerOriginalPosition;
            // The player card starts 0.2 units below its layout position and slides up in
            // AnimatePlayerElement; for example, a layout y of 1.0 starts at 0.8.
            playerOriginalPosition += new Vector3(0, -0.2f, 0);
            playerElementTransform.position = playerOriginalPosition;
        }

        public void SetupStandardInitialPosition()
        {
            // The default start for the best card is 0.5 units to the right of where it sits.
            SetupInitialPosition(mainElementInjector.Component.transform.position + new Vector3(0.5f, 0, 0));
        }

        public void SetupRanking(SingleFishRankingModel ranking)
        {
            playerElementInjector.Component.Setup(ranking.Me);
            // Best may be null; the best card is still shown below, just without new data.
            if (ranking.Best != null)
            {
                mainElementInjector.Component.Setup(ranking.Best);
            }

            // Each ranking entry becomes a virtual row. The click forwarding is attached in
            // OnCreated, so it runs whenever a row's object is actually made.
            virtualGroup.AddWithSetupable<FishDetailedRankElement, FishRankingEntryModel>(elementPrefab, ranking.Ranking, (m, e) =>
            {
                e.OnCreated.Add((_g, _e, _go) =>
                {
                    _go.GetComponent<FishDetailedRankElement>().rodClicked += rodClicked;
                });
            });

            virtualGroup.OnElementsManaged.Add(g => mask.EnableThisMask());

            virtualGroup.NotifyElementListChanged();

            mainElementInjector.gameObject.SetActive(true);
            playerElementInjector.gameObject.SetActive(true);
            playerElementInjector.gameObject.SetActive(true);

            // The entrance animation starts a quarter second after the cards are shown.
            Wait(0.25f, DoAnimate);
        }

        private void DoAnimate()
        {
            // Starts at three, one count for each completion below: the best-card tween, the list
            // show animation and the player-card tween. The release callback runs once all three
            // have decreased it.
            Semaphore sem = new Semaphore(3);

            AnimateBlende();
            isDuringAnimation = true;
            // Input stays blocked until OnAnimationFinished, so taps cannot interrupt the tweens.
            Root.GetInstance().BlockInput();

            // When no start position was set, AnimateMainElement calls its callback at once, so
            // the semaphore still reaches zero.
            AnimateMainElement(sem.Decreament);
            showAnimation.OnAnimationFinished.Add(g => sem.Decreament());
            AnimatePlayerElement(sem.Decreament);

            sem.OnRelease(true, OnAnimationFinished);
        }

        private void Wait(float time, Action onFinish)
        {
            TweenManager.Main.Add(gameObject, onFinish, new WaitTween(time));
        }

        private void AnimateBlende()
        {
            // Remembers the backdrop's configured alpha and sets it to zero, then fades back up to
            // that alpha over blendeFadeInTime.
            var oldAlpha = TweenValue.GetDallatoWidgetColor(blende).a;

            TweenValue.SetDallatoWidgetAlpha(blende, 0);

            blende.gameObject.SetActive(true);
            TweenManager.Main.Add(blende, new AlphaTween(TweenColorMode.DallatoWidget, oldAlpha, blendeFadeInTime, isInterruptable: true, expireMode: TweenDynamic.SoftExpire));
        }

        private void OnAnimationFinished()
        {
            Root.GetInstance().UnlockInput();
            isDuringAnimation = false;
        }

        private void AnimateMainElement(Action onFinish)
        {
            if (initialPosition.HasValue && targetPosition.HasValue)
            {
                // The target keeps the card's current z, so the tween moves the card only in x and
                // y.
                targetPosition = new Vector3(targetPosition.Value.x, targetPosition.Value.y, mainElementInjector.Component.transform.position.z);
                mainElementInjector.Component.DisableShowFullRankButton();
                TweenManager.Main.Add(mainElementInjector.Component.gameObject, onFinish, new PositionTween(TweenPositionMode.DallatoGlobal, targetPosition.Value, mainElementMoveTime, true, TweenDynamic.NoDynamic, animationDynamic.Evaluate));
            }
            else
            {
                onFinish?.Invoke();
            }
        }

        private void AnimatePlayerElement(Action onFinish)
        {
            // The player card tweens from its offset start back to targetPlayerElementPosition,
            // keeping its current z.
            targetPosition = new Vector3(targetPlayerElementPosition.x, targetPlayerElementPosition.y, playerElementInjector.Component.transform.position.z);
            TweenManager.Main.Add(playerElementInjector.Component.gameObject, onFinish, new PositionTween(TweenPositionMode.DallatoGlobal, targetPosition.Value, playerElementMoveTime, true, TweenDynamic.NoDynamic, playerAnimationDynamic.Evaluate));
        }
    }
}
