using Assets.Code.Gui;
using Assets.Code.StateMachines.GameStateMachine;
using Assets.Code.View.Popups;
using Dallato;
using Dallato.Input.Events;
using Tests.Gui;
using UnityEngine;
using Xunit;

namespace Tests.States
{
    public class PopupTests
    {
        /// <summary>
        /// Presses a popup's button through the tap handlers on the button's own game object.
        /// </summary>
        private static void Press(Window popup, string button)
        {
            Util.GetGestureHandlers(Inspector.Get<ButtonInjector>(popup, button).Component.gameObject).tap.Invoke(new TapInfo());
        }

        [Fact]
        public void TheMainScreensQuitQuestionReturnsOkOrCancelToItAndAnOkMessageTellsWhenItCloses()
        {
            using (var session = MainscreenGame.StartOnMainscreen())
            {
                var machine = session.Game.GameStateMachine;
                MainscreenGame.GivePrefab<OkCancelPopup>();
                MainscreenGame.GivePrefab<OkPopup>();

                // The device's back button on the main screen asks whether to quit; cancel and closing say no.
                machine.OnNativeBackButtonClicked();
                var question = session.WindowOf<OkCancelPopup>();
                Assert.Equal("quit_application_popup_title", Inspector.Get<string>(machine.CurrentState, "stateModel1"));
                Press(question, "cancelButton");
                // Cancel goes back to the main screen without quitting.
                Assert.IsType<MainscreenWindowState>(machine.CurrentState);
                machine.OnNativeBackButtonClicked();
                MainscreenGame.Tap(session.WindowOf<OkCancelPopup>(), "closeWindowEvent");
                Assert.IsType<MainscreenWindowState>(machine.CurrentState);
                // Neither cancel nor closing asks the application to quit.
                Assert.False(Application.QuitRequested);

                machine.OnNativeBackButtonClicked();
                Press(session.WindowOf<OkCancelPopup>(), "okButton");
                // Only ok asks to quit, and the main screen stays the current state.
                Assert.True(Application.QuitRequested);
                Assert.IsType<MainscreenWindowState>(machine.CurrentState);

                bool closed = false;
                // The close callback runs when ok is pressed, and the popup then goes back to the
                // main screen.
                machine.AddState<OkPopupState>().Setup("quit_application_popup_title", "quit_application_popup_description").RegisterOnClose(() => closed = true);
                Press(session.WindowOf<OkPopup>(), "okButton");
                Assert.True(closed);
                Assert.IsType<MainscreenWindowState>(machine.CurrentState);
            }
        }
    }
}
