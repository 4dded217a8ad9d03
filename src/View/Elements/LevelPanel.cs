using Assets.Code.Enums;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Utils;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A card's level as the player sees it (from 1), marked once it is the last level, on a frame in
	/// the card's rarity colour.
	/// </summary>
	public class LevelPanel : MonoBehaviour
	{
		[SerializeField]
		private TextContent levelText;
		[SerializeField]
		private ToggleStateSwitch isMaxLevelStateSwitch;
		[SerializeField]
		private SpriteQuadContent frame;

		public void Setup(int level, int maxLevel, LureRarity rarity)
		{
			levelText.Text = level.ToString();
			isMaxLevelStateSwitch.Switch(level >= maxLevel);
			frame.Color = Static.GetLureRarityColor(rarity);
		}
	}
}
