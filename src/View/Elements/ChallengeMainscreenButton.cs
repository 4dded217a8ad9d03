using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// The challenge entry on the main screen; its looks come from its prefab.
	/// </summary>
	public class ChallengeMainscreenButton : MonoBehaviour
	{
	}
}
