using UnityEngine;

namespace Assets.Code.View.Elements.Buffs
{
	/// <summary>
	/// A buff slot; its looks come from its prefab.
	/// </summary>
	public class BuffSlotElement : MonoBehaviour
	{
	}
}
