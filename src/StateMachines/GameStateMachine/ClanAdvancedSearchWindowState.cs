using System;
using Assets.Code.Gui.Events;
using Assets.Code.Gui.Events.Dispatcher.Priorities;
using Assets.Code.Managers;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Setting;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    public class ClanAdvancedSearchWindowState : WindowState<ClanAdvancedSearchWindowState, ClanAdvancedSearchWindow, SearchClanRequestModel,
        ClanSettingsContentModel>
    {
        public event Action<SearchClanRequestModel> closed;
        private SearchClanRequestModel originalModel;

        /// <summary>
        /// AdvancedSearch is set on the caller's model before cloning, so both the original and the
        /// clone carry it. The window edits the clone only.
        /// </summary>
        public override ClanAdvancedSearchWindowState Setup(SearchClanRequestModel data1, ClanSettingsContentModel data2)
        {
            originalModel = data1;
            data1.AdvancedSearch = true;
            stateModel1 = data1.Clone();
            return base.Setup(data1, data2);
        }

        protected override void CreateDispatcher()
        {
            base.CreateDispatcher();

            Dispatcher.RegisterEvent<CountryContentModel>(window.chooseCountry, country =>
            {
                // The picked country is written back into the window through SetupCountry.
                ChangeState<ChooseCountryWindowState>().Setup(country).Setup(true).RegisterForResult<CountryContentModel>(window.SetupCountry);
            });
        }

        protected override void OnResumeState()
        {
            base.OnResumeState();
            window.onClaimButtonClicked += OnClaimButtonClicked;
        }

        protected override void OnPauseState()
        {
            base.OnPauseState();
            window.onClaimButtonClicked -= OnClaimButtonClicked;
        }

        protected override void BeforeClose()
        {
            base.BeforeClose();
            // Listeners get the edited clone after the claim button. After the close button they
            // get the untouched original.
            closed?.Invoke(stateModel1);
        }

        private void OnClaimButtonClicked()
        {
            GoBackToPreviousState();
        }

        protected override void OnCloseButtonClicked()
        {
            // Closing discards the edits by swapping the clone for the original.
            stateModel1 = originalModel;
            base.OnCloseButtonClicked();
        }
    }
}
