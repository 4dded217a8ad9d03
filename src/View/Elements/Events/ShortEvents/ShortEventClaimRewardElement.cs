using UnityEngine;

namespace Assets.Code.View.Elements.Events.ShortEvents
{
	/// <summary>
	/// A claimable reward of a short event; its looks come from its prefab.
	/// </summary>
	public class ShortEventClaimRewardElement : MonoBehaviour
	{
	}
}
