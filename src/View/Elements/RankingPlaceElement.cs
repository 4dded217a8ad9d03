using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A place in a ranking; its looks come from its prefab.
	/// </summary>
	public class RankingPlaceElement : MonoBehaviour
	{
	}
}
