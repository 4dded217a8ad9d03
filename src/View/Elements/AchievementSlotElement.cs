using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Quest;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// An achievement: its title, the progress toward the level being worked on, and whether that
	/// level can be claimed or every level is done.
	/// </summary>
	public class AchievementSlotElement : MonoBehaviour, ISetupable<AchievementModel>
	{
		[SerializeField] private LockitTextContent title;
		[SerializeField] private ProgressBar progressBar;
		[SerializeField] private TextContent progressText;
		[SerializeField] private AchievementSlotElementStateSwitch stateSwitch;

		public void Setup(AchievementModel achievement)
		{
			title.Text = achievement.Content.TranslationId;
			if (achievement.CurrentLevel == null)
			{
				stateSwitch.Switch(AchievementSlotElementStateSwitch.State.DONE);
				return;
			}

			float target = achievement.CurrentLevel.Quest.TargetValue;
			progressBar.Setup(achievement.Progress, target);
			progressText.Text = achievement.Progress + "/" + target;
			stateSwitch.Switch(achievement.IsClaimable
				? AchievementSlotElementStateSwitch.State.CLAIM
				: AchievementSlotElementStateSwitch.State.IN_PROGRESS);
		}
	}
}
