using Assets.Code.Gui.StateSwitches;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// One star of a level: lit or dark.
	/// </summary>
	public class LevelStarElement : MonoBehaviour
	{
		[SerializeField] private ToggleStateSwitch activeStateSwitch;

		/// <summary>
		/// With boolAnimationInside the star switches only when its state changes; without it the
		/// state is applied again at once.
		/// </summary>
		public void SetActive(bool isActive, bool boolAnimationInside)
		{
			if (boolAnimationInside)
				activeStateSwitch.Switch(isActive);
			else
				activeStateSwitch.SwitchImmediately(isActive ? ToggleStateSwitch.State.ON : ToggleStateSwitch.State.OFF);
		}
	}
}
