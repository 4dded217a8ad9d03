using Assets.Code.Managers;
using Assets.Code.Model.Clans;
using Assets.Code.Model.Content;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// Edits the player's clan: its description, type, trophies required, country (picked in its own window) and
    /// avatar. Applying sends the edit and goes back once the clan is updated.
    /// </summary>
    public class EditClanWindowState : AdvancedWindowState<EditClanWindowState, EditClanWindow, ClanModel, EditClanWindow.Model>
    {
        protected override EditClanWindow.Model ConvertStateModelToWindowModel(ClanModel clan)
        {
            return new EditClanWindow.Model
            {
                clanModel = clan,
                settings = Content.ClanSettings
            };
        }

        protected override void CreateDispatcher()
        {
            base.CreateDispatcher();
            Dispatcher.RegisterEvent<EditClanRequestModel>(window.apply, edit => Game.ClanManager.EditClan(edit, GoBackToPreviousState), 100);
            Dispatcher.RegisterEvent<CountryContentModel>(window.chooseCountryClicked, country =>
            {
                ChangeState<ChooseCountryWindowState>().Setup(country).Setup(false).RegisterForResult<CountryContentModel>(window.SetupCountry);
            }, 100);
        }
    }
}
