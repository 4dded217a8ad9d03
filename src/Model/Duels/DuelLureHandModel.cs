/*
 * Shows a lure hint to low-level players who have not changed lure during a running duel, and
 * hides it once they do. Each status update re-arms the timer so that it fires at the configured
 * time after duel start. Changing the lure or interrupting the duel cancels the timer.
 */
using Assets.Code.Utils;
using Dallato;

namespace Assets.Code.Model.Duels
{
	public class DuelLureHandModel : DuelModelPart
	{
		private int lureChangedTimerTaskId;
		private bool wasLureChanged;

		public OrderedDelegate showLureHand = new OrderedDelegate();
		public OrderedDelegate hideLureHand = new OrderedDelegate();

		private bool shouldLureHandBeShown = false;
		public bool ShouldLureHandBeShown => shouldLureHandBeShown;

		public void NotifyLureChanged()
		{
			wasLureChanged = true;
			Timer.RemoveTask(lureChangedTimerTaskId);
			if(shouldLureHandBeShown)
			{
				shouldLureHandBeShown = false;
				hideLureHand.Invoke();
			}
		}


		#region DuelModelPart implementation

		public override void AfterUpdate()
		{
			Timer.RemoveTask(lureChangedTimerTaskId);
			if(!wasLureChanged &&
				Duel.Player.Profile.Level < Content.DuelSettings.MaxLevelToShowLureHand)
			{
				if(Duel.FullDuelTime != null && Duel.State == DuelState.IN_PROGRESS)
				{
					// Elapsed time is FullDuelTime minus LifeTime. With TimeToShowLureHand 20,
					// FullDuelTime 60 and LifeTime 50, the task fires in 10.
					lureChangedTimerTaskId = Timer.AddTask(NotifyLureHand, 
						Content.DuelSettings.TimeToShowLureHand - (Duel.FullDuelTime.Value - Duel.LifeTime), false);
				}
			}
		}

		public override void OnInterrupt()
		{
			Timer.RemoveTask(lureChangedTimerTaskId);
		}


		private void NotifyLureHand()
		{
			wasLureChanged = true;
			shouldLureHandBeShown = true;
			showLureHand.Invoke();
		}
		#endregion
	}
}
