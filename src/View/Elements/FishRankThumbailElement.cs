using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Model.Ranking;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// The record of a fish: its picture and name, who caught the biggest and its weight, with the
	/// button that marks a tap on it as asking for the fish's full ranking (the list holding the
	/// element hears the tap).
	/// </summary>
	public class FishRankThumbailElement : MonoBehaviour, ISetupable<FishRankingEntryModel>
	{
		[SerializeField] private AssetBundleSpriteQuadContent fishIcon;
		[SerializeField] private TextContent fishNameText;
		[SerializeField] private TextContent playerNameText;
		[SerializeField] private TextContent weightText;
		[SerializeField] private GameObject showFullRankButton;

		public void Setup(FishRankingEntryModel model)
		{
			fishIcon.AssetBundleEntryModel = model.Fish.Fish.SmallIcon;
			fishNameText.Text = model.Fish.Fish.NameText;
			playerNameText.Text = model.PlayerName;
			weightText.Text = Utils.Lockit.Values.GetWeightText(model.Fish.Weight.ToString("0.##"));
		}

		/// <summary>
		/// Where the element already stands for the full ranking, it offers it no more.
		/// </summary>
		public void DisableShowFullRankButton()
		{
			showFullRankButton.SetActive(false);
		}
	}
}
