using System;
using Assets.Code.Model.Content;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// Handlers are detached on pause and reattached on resume, so a choice is handled only while
    /// this window is the active state.
    /// </summary>
    public class ChooseLanguageWindowState : WindowState<ChooseLanguageWindowState, ChooseLanguageWindow, ChooseLanguageWindow.Model>
    {
        public event Action<LanguageContentModel> closed;
        private LanguageContentModel chosenLanguage;

        private const string reloadTileTranslationId = "languageChanged";
        private const string reloadMessageTranslationId = "languageChangedMessage";
        
        protected override void OnPauseState()
        {
            base.OnPauseState();
            window.languageSelected -= OnLanguageChosen;
        }

        protected override void OnResumeState()
        {
            base.OnResumeState();
            window.languageSelected += OnLanguageChosen;
        }

        /// <summary>
        /// The code is saved to preferences before the reload window opens. The model is kept so
        /// that closing can report it.
        /// </summary>
        private void OnLanguageChosen(LanguageContentModel model)
        {
            chosenLanguage = model;
            Game.PlayerPreferencesManager.Preferences.Language = model.Code;

            var reloadWindowState = ChangeState<ReloadWindowState>();
            var data = new ReloadWindow.Model()
                {titleTranslationId = reloadTileTranslationId, messageTranslationId = reloadMessageTranslationId, logMessage = "language changed"};
            reloadWindowState.Setup(data);
        }

        protected override void BeforeClose()
        {
            base.BeforeClose();
            // chosenLanguage is still null if the window closes with no language picked.
            closed?.Invoke(chosenLanguage);
        }
    }
}
