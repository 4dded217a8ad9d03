using System.Linq;
using Assets.Code.Gui;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Clans;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Setting;
using Assets.Code.StateMachines.GameStateMachine;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// The form that creates a clan: name, description, avatar, country, type and the trophies asked of those who
	/// join, as the clan settings allow. The avatar and country buttons ask for a choice, given back by SetupAvatar
	/// and SetupCountry; the create button, on once a name, an avatar and a country are there and the description's
	/// length is allowed, raises createClan with the form.
	/// </summary>
	public class CreateClanPanel : MonoBehaviour, ISetupable<ClanSettingsContentModel>
	{
		public OrderedDelegate<CountryContentModel> chooseCountryClicked = new OrderedDelegate<CountryContentModel>();
		public OrderedDelegate<ClanAvatarContentModel> chooseAvatarClicked = new OrderedDelegate<ClanAvatarContentModel>();
		public OrderedDelegate<CreateClanModel> createClan = new OrderedDelegate<CreateClanModel>();

		[SerializeField] private KeyboardInputInjector nameInput;
		[SerializeField] private KeyboardInputInjector descriptionInput;
		[SerializeField] private ClanAvatarElementInjector avatarElement;
		[SerializeField] private ButtonInjector avatarButton;
		[SerializeField] private CountryElement country;
		[SerializeField] private ButtonInjector countryButton;
		[SerializeField] private ComboBox clanTypeComboBox;
		[SerializeField] private ComboBox trophiesRequiredComboBox;
		[SerializeField] private ButtonInjector createButton;

		private ClanSettingsContentModel settings;

		private void Awake()
		{
			countryButton.clicked += () => chooseCountryClicked.Invoke(country.Model);
			avatarButton.clicked += () => chooseAvatarClicked.Invoke(avatarElement.Component.Model);
			createButton.clicked += OnCreateButtonClicked;
			nameInput.Component.textChanged += UpdateCreateButton;
			descriptionInput.Component.textChanged += UpdateCreateButton;
		}

		public void Setup(ClanSettingsContentModel settings)
		{
			this.settings = settings;
			trophiesRequiredComboBox.Setup(settings.RequiredTrophiesThreshold.Select(v => new ComboBoxItem(v, v.ToString())));
			clanTypeComboBox.Setup(Utils.Helper.GetAllEnumValues<TypeOfClan>().Select(c => new ComboBoxItem(c, ClanModelHelper.GetTranslation(c))));
			UpdateCreateButton();
		}

		public void SetupCountry(CountryContentModel countryModel)
		{
			country.Setup(countryModel);
			UpdateCreateButton();
		}

		public void SetupAvatar(ClanAvatarContentModel avatarModel)
		{
			avatarElement.Component.Setup(avatarModel);
			UpdateCreateButton();
		}

		private void UpdateCreateButton()
		{
			if (settings == null)
			{
				return;
			}
			createButton.Component.SetEnabled(!string.IsNullOrEmpty(nameInput.Component.Text)
				&& settings.ClanDescriptionLength.Accept(descriptionInput.Component.Text.Length)
				&& avatarElement.Component.Model != null && country.Model != null);
		}

		private void OnCreateButtonClicked()
		{
			createClan.Invoke(new CreateClanModel
			{
				Name = nameInput.Component.Text,
				Description = descriptionInput.Component.Text,
				Avatar = avatarElement.Component.Model,
				Country = country.Model,
				ClanType = clanTypeComboBox.GetSelected<TypeOfClan>(),
				RequiredTrophies = trophiesRequiredComboBox.GetSelected<int>()
			});
		}
	}
}
