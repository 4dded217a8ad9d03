using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A star of an achievement's level; its looks come from its prefab.
	/// </summary>
	public class AchievementStarElement : MonoBehaviour
	{
	}
}
