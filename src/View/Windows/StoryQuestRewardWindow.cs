using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Gui;
using Dallato;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// The reward of a story quest finished, to claim.
	/// </summary>
	public class StoryQuestRewardWindow : Window, ISetupable<ClaimableRewardModel>
	{
		public void Setup(ClaimableRewardModel model)
		{
		}
	}
}
