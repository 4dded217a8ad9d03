using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// The ad panel of the main screen; its looks come from its prefab.
	/// </summary>
	public class MainscreenAdPanel : MonoBehaviour
	{
	}
}
