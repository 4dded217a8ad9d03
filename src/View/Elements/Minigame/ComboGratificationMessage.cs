/*
 * Slides a combo gratification text in from the left, holds it at the centre and slides it out to
 * the right while fading it in and out. SetMultiplier is the entry point. It picks the message
 * that a rise in the multiplier earns and hands it to ShowMessage, which either starts the
 * animation or parks the message in a single waiting slot. Two tween chains run side by side, and
 * a two-count semaphore fires once both finish; it clears isShowing and replays any waiting
 * message. Awake must run first, because it records the three positions the animation moves
 * between.
 */
using Assets.Code.Gui;
using Assets.Code.Model.Content.Setting;
using Assets.Code.Utils;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Minigame {
    public class ComboGratificationMessage : MonoBehaviour, WindowPoolPart {

        #region Inspector
        [SerializeField]
        private LockitTextContent textContent;
        [SerializeField]
        private float moveDistance = 2000f;
        [SerializeField]
        private float inAnimationTime = 1.0f;
        [SerializeField]
        private float restTime = 1.0f;
        [SerializeField]
        private float outAnimationTime = 1.0f;
        [SerializeField]
        private AnimationCurve moveInDynamic = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        [SerializeField]
        private AnimationCurve alphaInDynamic = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        [SerializeField]
        private AnimationCurve alphaOutDynamic = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        #endregion

        private Widget textContentWidget;

        private bool isShowing = false;

        private int previousMultiplier;

        private ComboGratificationMessageContentModel waitingMessage;

        private ComboGratificationMessagesContentModel gratificationMessages;

        /// <summary>
        /// Records three named positions from the starting one. With the widget at x 0 and
        /// moveDistance 2000, "center" is 0, "left" is -2000 and "right" is +2000, and the widget
        /// is left at the right position afterwards.
        /// </summary>
        private void Awake() {
            textContentWidget = textContent.widget;
            textContentWidget.SaveVolume("center");

            textContentWidget.SetLocalPosition(textContentWidget.GetLocalPosition() + Vector3.left * moveDistance);
            textContentWidget.SaveVolume("left");

            textContentWidget.SetLocalPosition(textContentWidget.GetLocalPosition() + 2f * Vector3.right * moveDistance);
            textContentWidget.SaveVolume("right");
        }

        public void Setup(ComboGratificationMessagesContentModel gratificationMessages) {
            this.gratificationMessages = gratificationMessages;
        }

        public void SetMultiplier(int value) {
            // Every step between the old and new multiplier is checked, and the last one that has
            // a message wins. A jump from 2 to 5 shows the message for 5, or the one for 4 if 5
            // has none, and only one message is shown.
            if(value > previousMultiplier) {
                ComboGratificationMessageContentModel giveMessage = null;
                while(previousMultiplier < value) {
                    giveMessage = gratificationMessages.GetMessageForMultiplier(++previousMultiplier) ?? giveMessage;
                }
                if(giveMessage != null) ShowMessage(giveMessage);
            }
            // A drop or an equal value only records the new level, so after a combo reset the same
            // messages can be earned again.
            previousMultiplier = value;
        }

        private void ShowMessage(ComboGratificationMessageContentModel message) {
            // Only one message can wait; a newer one replaces any message already waiting.
            if(isShowing) {
                waitingMessage = message;
                return;
            }
            DoShowMessage(message);
        }

        private void DoShowMessage(ComboGratificationMessageContentModel message) {
            isShowing = true;

            textContent.Text = message.MessageTranslationId;
            textContentWidget.Color = message.Color.GetWithAlpha(0f);

            textContentWidget.LoadVolume("left");

            // Counts the two tween chains below; each chain's completion callback decrements it.
            Semaphore semaphore = new Semaphore(2);

            TweenManager.Main.Add(textContent, semaphore.Decreament,
                new PositionTween(TweenPositionMode.DallatoLocal,
                    textContentWidget.GetSavedLocalPosition("center"),
                    inAnimationTime).Ease(moveInDynamic.Evaluate),
                new WaitTween(restTime),
                new PositionTween(TweenPositionMode.DallatoLocal,
                    textContentWidget.GetSavedLocalPosition("right"),
                    outAnimationTime).Ease(moveInDynamic.Evaluate)
                );

            TweenManager.Main.Add(textContent, semaphore.Decreament,
                new AlphaTween(TweenColorMode.DallatoWidget,
                    message.Color.a,
                    inAnimationTime).Ease(alphaInDynamic.Evaluate),
                new WaitTween(restTime),
                new AlphaTween(TweenColorMode.DallatoWidget,
                    0f,
                    outAnimationTime).Ease(alphaOutDynamic.Evaluate)
                );

            semaphore.OnRelease(true, () => {
                isShowing = false;
                if (waitingMessage != null) {
                    DoShowMessage(waitingMessage);
                    waitingMessage = null;
                }
            });
        }

        public void ReloadOnPop() {
            GetComponent<Widget>().LoadVolume("left");
        }
    }
}
