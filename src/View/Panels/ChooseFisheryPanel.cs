using UnityEngine;

namespace Assets.Code.View.Panels
{
	/// <summary>
	/// The panel to choose a fishery in; its looks come from its prefab.
	/// </summary>
	public class ChooseFisheryPanel : MonoBehaviour
	{
	}
}
