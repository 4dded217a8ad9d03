using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Quest;

namespace Assets.Code.Utils
{
	/// <summary>
	/// A badge count summed over a set of achievements (one for each claimable), following their updates.
	/// </summary>
	public class AmountNotificationCounter : AmountNotification
	{
		private List<AchievementModel> achievements = new List<AchievementModel>();

		public override int Amount
		{
			get { return achievements.Sum(a => a.GetAmountNotification()); }
		}

		public void Set(IEnumerable<AchievementModel> achievements)
		{
			this.achievements.ForEach(a => a.update -= SignalUpdate);
			this.achievements = achievements.ToList();
			this.achievements.ForEach(a => a.update += SignalUpdate);
			SignalUpdate();
		}
	}
}
