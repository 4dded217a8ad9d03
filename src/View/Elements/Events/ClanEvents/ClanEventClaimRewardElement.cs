using UnityEngine;

namespace Assets.Code.View.Elements.Events.ClanEvents
{
	/// <summary>
	/// A claimable reward of a clan event; its looks come from its prefab.
	/// </summary>
	public class ClanEventClaimRewardElement : MonoBehaviour
	{
	}
}
