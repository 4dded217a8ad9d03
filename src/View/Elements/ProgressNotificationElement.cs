using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A notification of progress; its looks come from its prefab.
	/// </summary>
	public class ProgressNotificationElement : MonoBehaviour
	{
	}
}
