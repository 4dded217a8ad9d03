using Assets.Code.Model.Content;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A country: its name.
	/// </summary>
	public class CountryElement : MonoBehaviour, ISetupable<CountryContentModel>
	{
		[SerializeField] private LockitTextContent countryName;

		public CountryContentModel Model { get; private set; }

		public void Setup(CountryContentModel country)
		{
			Model = country;
			// Given the translation id, not a display name; the text element is handed the key.
			countryName.Text = country.TranslationId;
		}
	}
}
