using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// The background of a shop slot; its looks come from its prefab.
	/// </summary>
	public class ShopSlotBackground : MonoBehaviour
	{
	}
}
