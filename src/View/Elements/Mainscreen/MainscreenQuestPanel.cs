using Assets.Code.Gui.StateSwitches;
using UnityEngine;

namespace Assets.Code.View.Elements.Mainscreen
{
	/// <summary>
	/// The story quest panel of the main screen: locked while the next quest is swapped in, then
	/// unlocked; the rewards show once the quest's done animation has finished.
	/// </summary>
	public class MainscreenQuestPanel : MonoBehaviour
	{
		[SerializeField] private ToggleStateSwitch lockedStateSwitch;
		[SerializeField] private ElementVisibilityStateSwitch rewardsVisibility;

		public void Unlock()
		{
			lockedStateSwitch.Switch(false);
		}

		public void ShowRewards()
		{
			rewardsVisibility.Visible = true;
		}
	}
}
