using UnityEngine;

namespace Assets.Code.View.Elements.Clans
{
	/// <summary>
	/// The clan's chest; its looks come from its prefab.
	/// </summary>
	public class ClanChestElement : MonoBehaviour
	{
	}
}
