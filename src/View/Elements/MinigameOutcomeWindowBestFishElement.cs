using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// The best fish shown after a minigame; its looks come from its prefab.
	/// </summary>
	public class MinigameOutcomeWindowBestFishElement : MonoBehaviour
	{
	}
}
