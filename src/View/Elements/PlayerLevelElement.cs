using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// The player's level; its looks come from its prefab.
	/// </summary>
	public class PlayerLevelElement : MonoBehaviour
	{
	}
}
