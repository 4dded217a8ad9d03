using System;
using System.Linq;
using Assets.Code.Gui;
using Assets.Code.Managers;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Setting;
using Assets.Code.View.Elements;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// The filters of an advanced clan search, edited in the search model given: the country (the country button
	/// asks for a choice, given back by SetupCountry) and the members count, from none to a full clan as the clan
	/// settings say. The claim button writes the members count into the model and is raised.
	/// </summary>
	public class ClanAdvancedSearchWindow : Window, ISetupable<SearchClanRequestModel, ClanSettingsContentModel>
	{
		public OrderedDelegate<CountryContentModel> chooseCountry = new OrderedDelegate<CountryContentModel>();
		public event Action onClaimButtonClicked;

		[SerializeField] private CountryElement country;
		[SerializeField] private ButtonInjector countryButton;
		[SerializeField] private ComboBox minMembersComboBox;
		[SerializeField] private ComboBox maxMembersComboBox;
		[SerializeField] private ButtonInjector claimButton;

		private SearchClanRequestModel model;

		protected override void Awake()
		{
			base.Awake();
			countryButton.clicked += () => chooseCountry.Invoke(model.Country);
			claimButton.clicked += OnClaimButtonClicked;
		}

		/// <summary>
		/// A search with no upper bound (0) shows a full clan as its bound.
		/// </summary>
		public void Setup(SearchClanRequestModel model, ClanSettingsContentModel settings)
		{
			this.model = model;
			var counts = Enumerable.Range(0, settings.MaxMembers + 1).ToList();
			minMembersComboBox.Setup(counts.Select(c => new ComboBoxItem(c, c.ToString())));
			maxMembersComboBox.Setup(counts.Select(c => new ComboBoxItem(c, c.ToString())));
			minMembersComboBox.Select(model.MinMembers);
			maxMembersComboBox.Select(model.MaxMembers == 0 ? settings.MaxMembers : model.MaxMembers);
			country.Setup(model.Country);
		}

		public void SetupCountry(CountryContentModel countryModel)
		{
			model.Country = countryModel;
			country.Setup(countryModel);
		}

		private void OnClaimButtonClicked()
		{
			model.MinMembers = minMembersComboBox.GetSelected<int>();
			model.MaxMembers = maxMembersComboBox.GetSelected<int>();
			if (onClaimButtonClicked != null)
			{
				onClaimButtonClicked();
			}
		}
	}
}
