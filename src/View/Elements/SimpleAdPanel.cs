using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A plain ad panel; its looks come from its prefab.
	/// </summary>
	public class SimpleAdPanel : MonoBehaviour
	{
	}
}
