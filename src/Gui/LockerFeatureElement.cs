using UnityEngine;

namespace Assets.Code.Gui
{
	/// <summary>
	/// The lock over a feature not yet open; its looks come from its prefab.
	/// </summary>
	public class LockerFeatureElement : MonoBehaviour
	{
	}
}
