using UnityEngine;

namespace Assets.Code.Controllers.Game
{
	/// <summary>
	/// The splash screen's object; its looks come from its prefab.
	/// </summary>
	public class SplashScreenController : MonoBehaviour
	{
	}
}
