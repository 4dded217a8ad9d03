using UnityEngine;

namespace Assets.Code.View.Elements.Events.ShortEvents
{
	/// <summary>
	/// A threshold reward of a short event; its looks come from its prefab.
	/// </summary>
	public class ShortEventThresholdRewardElement : MonoBehaviour
	{
	}
}
