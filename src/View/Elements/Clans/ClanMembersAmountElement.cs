using UnityEngine;

namespace Assets.Code.View.Elements.Clans
{
	/// <summary>
	/// The amount of a clan's members; its looks come from its prefab.
	/// </summary>
	public class ClanMembersAmountElement : MonoBehaviour
	{
	}
}
