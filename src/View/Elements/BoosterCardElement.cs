using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A booster card; its looks come from its prefab.
	/// </summary>
	public class BoosterCardElement : MonoBehaviour
	{
	}
}
