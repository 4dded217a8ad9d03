using System.Collections.Generic;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Content;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A row of a ranking's rewards: the places it is for ("1", "4-10") and its reward; marked when
	/// selected.
	/// </summary>
	public class RankingRewardElement : MonoBehaviour, ISetupable<RankingRewardContentModel>
	{
		[SerializeField] private TextContent placesText;
		[SerializeField] private List<IconPackElementInjector> rewardElements;
		[SerializeField] private ToggleStateSwitch selectedSwitch;

		public void Setup(RankingRewardContentModel model)
		{
			placesText.Text = model.MinPlace >= model.MaxPlace ? model.MaxPlace.ToString() : model.MinPlace + "-" + model.MaxPlace;
			PackElement.SetupElements(rewardElements, model.Reward);
		}

		public void SetSelected(bool selected)
		{
			selectedSwitch.Switch(selected);
		}
	}
}
