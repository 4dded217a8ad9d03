using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// The panel of a perk working during fishing; its looks come from its prefab.
	/// </summary>
	public class PerkInRealTimePanel : MonoBehaviour
	{
	}
}
