using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A player's avatar; its looks come from its prefab.
	/// </summary>
	public class AvatarElement : MonoBehaviour
	{
	}
}
