using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// The back of a booster card; its looks come from its prefab.
	/// </summary>
	public class BoosterCardBackElement : MonoBehaviour
	{
	}
}
