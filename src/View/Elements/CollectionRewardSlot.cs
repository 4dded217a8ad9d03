using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A slot of a fish collection's reward; its looks come from its prefab.
	/// </summary>
	public class CollectionRewardSlot : MonoBehaviour
	{
	}
}
