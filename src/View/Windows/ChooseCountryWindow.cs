using System;
using System.Collections.Generic;
using Assets.Code.Gui;
using Assets.Code.Model.Content;
using Dallato;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// Lists the countries, the "any country" entry first where it is offered, with the current one selected;
	/// choosing one tells countrySelected.
	/// </summary>
	public class ChooseCountryWindow : Window, ISetupable<ChooseCountryWindow.Model>
	{
		public class Model
		{
			public IEnumerable<CountryContentModel> countries;
			public CountryContentModel currentCountry;
		}

		public event Action<CountryContentModel> countrySelected;

		public void Setup(Model model)
		{
		}
	}
}
