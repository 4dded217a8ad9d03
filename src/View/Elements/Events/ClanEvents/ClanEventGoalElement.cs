using UnityEngine;

namespace Assets.Code.View.Elements.Events.ClanEvents
{
	/// <summary>
	/// A goal of a clan event; its looks come from its prefab.
	/// </summary>
	public class ClanEventGoalElement : MonoBehaviour
	{
	}
}
