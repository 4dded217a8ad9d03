using Assets.Code.Gui.StateSwitches;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A player in a ranking, with or without the rank shown.
	/// </summary>
	public class RankingPlayerElement : MonoBehaviour
	{
		[SerializeField] private ElementVisibilityStateSwitch rankVisibility;

		public void ShowRank(bool show)
		{
			rankVisibility.Visible = show;
		}
	}
}
