using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// The sonar; its looks come from its prefab.
	/// </summary>
	public class SonarElement : MonoBehaviour
	{
	}
}
