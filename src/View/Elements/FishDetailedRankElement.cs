using System.Collections.Generic;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Player;
using Assets.Code.Model.Ranking;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A row of a fish's ranking: the place ("-" when the fish was not caught), who caught it, its
	/// weight, and the rod it was caught with; a click on the rod tells its rod and perks.
	/// </summary>
	public class FishDetailedRankElement : MonoBehaviour, ISetupable<FishRankingEntryModel>
	{
		[SerializeField] private TextContent placeText;
		[SerializeField] private TextContent playerNameText;
		[SerializeField] private TextContent weightText;
		[SerializeField] private RodThumbnailInjector rod;

		public OrderedDelegate<RodModel, List<BasePerkModel>> rodClicked = new OrderedDelegate<RodModel, List<BasePerkModel>>();

		private FishRankingEntryModel model;

		private void Awake()
		{
			rod.Component.clicked.Add(r => rodClicked.Invoke(model.Rod, model.Perks));
		}

		public void Setup(FishRankingEntryModel model)
		{
			this.model = model;
			placeText.Text = model.Place > 0 ? model.Place.ToString() : "-";
			playerNameText.Text = model.PlayerName;
			weightText.Text = Utils.Lockit.Values.GetWeightText(model.Fish.Weight.ToString("0.##"));
			rod.gameObject.SetActive(model.Rod != null);
			if (model.Rod != null)
			{
				rod.Component.Setup(model.Rod);
			}
		}
	}
}
