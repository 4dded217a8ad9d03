using UnityEngine;

namespace Assets.Code.View.Elements.Clans
{
	/// <summary>
	/// The tooltip of a clan member; its looks come from its prefab.
	/// </summary>
	public class ClanMemberTooltipElement : MonoBehaviour
	{
	}
}
