using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A fish of the championship; its looks come from its prefab.
	/// </summary>
	public class ChampionshipFishElement : MonoBehaviour
	{
	}
}
