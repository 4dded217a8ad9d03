/*
 * Edits a clan's avatar, description, required trophies, type and country, then sends the
 * collected values as one EditClanRequestModel through apply. Avatar and country are chosen
 * elsewhere: the window raises chooseAvatarClicked or chooseCountryClicked with the current value
 * and expects SetupAvatar or SetupCountry to be called with the result. The apply button's enabled
 * state is recomputed on description edits and on those calls, using the ClanDescriptionLength
 * bounds from the settings given to Setup.
 */
using Assets.Code.Gui;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Managers;
using Assets.Code.Model;
using Assets.Code.Model.Clans;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Setting;
using Assets.Code.View.Elements;
using Dallato;
using System.Linq;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	public class EditClanWindow : Window, ISetupable<EditClanWindow.Model>
	{
		public class Model
		{
			public ClanModel clanModel;
			public ClanSettingsContentModel settings;
		}

		public OrderedDelegate<EditClanRequestModel> apply = new OrderedDelegate<EditClanRequestModel>();
		public OrderedDelegate<CountryContentModel> chooseCountryClicked = new OrderedDelegate<CountryContentModel>();
		public OrderedDelegate<ClanAvatarContentModel> chooseAvatarClicked = new OrderedDelegate<ClanAvatarContentModel>();

		[SerializeField]
		private ClanAvatarElementInjector avatarElement;
		[SerializeField]
		private ButtonInjector avatarButton;
		[SerializeField]
		private KeyboardInputInjector descriptionInput;
		[SerializeField]
		private ComboBox clanTypeComboBox;
		[SerializeField]
		private ComboBox trophiesRequiredComboBox;
		[SerializeField]
		private CountryElement country;
		[SerializeField]
		private ButtonInjector countryButton;
		[SerializeField]
		private ButtonInjector applyButton;

		private ClanModel clanModel;
		private ClanSettingsContentModel settings;

		protected override void Awake()
		{
			base.Awake();

			countryButton.clicked += () => { chooseCountryClicked.Invoke(country.Model); };
			avatarButton.clicked += () => { chooseAvatarClicked.Invoke(avatarElement.Component.Model); };
			applyButton.clicked += OnApplyButtonClicked;

			descriptionInput.Component.textChanged += UpdateApplyButton;
		}

		public void Setup(Model model)
		{
			clanModel = model.clanModel;
			settings = model.settings;

			avatarElement.Component.Setup(clanModel.Avatar);
			avatarElement.Component.SetupLeague(clanModel.League);
			descriptionInput.Component.Text = clanModel.Description;
			// Each threshold becomes a combo item whose value is the int itself. The current
			// requirement is preselected afterwards, and the type box is filled from every
			// TypeOfClan value with a translated label.
			trophiesRequiredComboBox.Setup(model.settings.RequiredTrophiesThreshold.Select(v =>
					new ComboBoxItem(v, v.ToString())
					));
			trophiesRequiredComboBox.Select(clanModel.RequiredTrophies);
			clanTypeComboBox.Setup(Utils.Helper.GetAllEnumValues<TypeOfClan>().Select(c =>
				new ComboBoxItem(c, ClanModelHelper.GetTranslation(c))));
			clanTypeComboBox.Select(clanModel.Type);
			country.Setup(clanModel.Country);
		}

		public void SetupCountry(CountryContentModel countryModel)
		{
			country.Setup(countryModel);
			UpdateApplyButton();
		}
		public void SetupAvatar(ClanAvatarContentModel avatarModel)
		{
			avatarElement.Component.Setup(avatarModel);
			UpdateApplyButton();
		}

		/// <summary>
		/// GetSelected&lt;int&gt; and GetSelected&lt;TypeOfClan&gt; match the value types put into
		/// the two combo boxes in Setup.
		/// </summary>
		private void OnApplyButtonClicked()
		{
			apply.Invoke(new EditClanRequestModel
				{
					Avatar = avatarElement.Component.Model,
					Country = country.Model,
					Description = descriptionInput.Component.Text,
					RequiredTrophies = trophiesRequiredComboBox.GetSelected<int>(),
					Type = clanTypeComboBox.GetSelected<TypeOfClan>()
				});
		}
		private void UpdateApplyButton()
		{
			applyButton.Component.SetEnabled(CheckLength(descriptionInput, settings.ClanDescriptionLength));
		}
		/// <summary>
		/// Over-long text is cut in the input to Max characters, but Min is checked against the
		/// text read before the cut, which is never shorter. For example, with Min 10 and Max 200,
		/// a 250-character text is trimmed to 200 and returns true, while 5 characters return
		/// false.
		/// </summary>
		private static bool CheckLength(KeyboardInputInjector input, MinMaxModel constraints)
		{
			var text = input.Component.Text;
			if (text.Length > constraints.Max)
			{
				input.Component.Text = text.Substring(0, (int)constraints.Max);
			}
			return text.Length >= constraints.Min;
		}
	}
}
