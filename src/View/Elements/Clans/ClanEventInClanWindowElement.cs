using UnityEngine;

namespace Assets.Code.View.Elements.Clans
{
	/// <summary>
	/// The clan event as the clan window shows it; its looks come from its prefab.
	/// </summary>
	public class ClanEventInClanWindowElement : MonoBehaviour
	{
	}
}
