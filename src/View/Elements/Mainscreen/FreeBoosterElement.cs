using UnityEngine;

namespace Assets.Code.View.Elements.Mainscreen
{
	/// <summary>
	/// The free booster on the main screen; its looks come from its prefab.
	/// </summary>
	public class FreeBoosterElement : MonoBehaviour
	{
	}
}
