using UnityEngine;

namespace Assets.Code.View.Elements.Duel
{
	/// <summary>
	/// A player of a duel; its looks come from its prefab.
	/// </summary>
	public class DuelPlayerElement : MonoBehaviour
	{
	}
}
