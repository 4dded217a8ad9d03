using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Content;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// Picks a country, set up with the current one; Setup(true) offers "any country" too. The country chosen is
    /// the state's result.
    /// </summary>
    public class ChooseCountryWindowState : AdvancedWindowState<ChooseCountryWindowState, ChooseCountryWindow, CountryContentModel, ChooseCountryWindow.Model>
    {
        private bool withAnyCountry;

        public ChooseCountryWindowState Setup(bool anyCountry)
        {
            // Set before SetupWindow, since the window model is built from it.
            withAnyCountry = anyCountry;
            SetupWindow();
            return this;
        }

        protected override ChooseCountryWindow.Model ConvertStateModelToWindowModel(CountryContentModel current)
        {
            IEnumerable<CountryContentModel> countries = Content.AllCountries;
            // When offered, AnyCountry comes first in the list.
            return new ChooseCountryWindow.Model
            {
                countries = withAnyCountry ? new[] { CountryContentModel.AnyCountry }.Concat(countries) : countries,
                currentCountry = current
            };
        }

        protected override void OnResumeState()
        {
            base.OnResumeState();
            // Subscribed only while resumed, so a paused state never sets a result.
            window.countrySelected += SetResult;
        }

        protected override void OnPauseState()
        {
            base.OnPauseState();
            // Removes what resume added, so repeated resumes do not stack handlers.
            window.countrySelected -= SetResult;
        }
    }
}
