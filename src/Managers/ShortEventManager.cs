using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Content.Events.ShortEvents;
using Assets.Code.Model.Events.ShortEvents;
using Assets.Code.Model.Proto;
using Dallato;

namespace Assets.Code.Managers
{
	/// <summary>
	/// The short events the player plays, refreshed from the server, and the claiming of the
	/// rewards of the thresholds their points reach.
	/// </summary>
	public class ShortEventManager : AbstractGameManager
	{
		public List<ShortEventModel> AllEvents { get; private set; }

		/// <summary>
		/// Raised when an event comes or goes.
		/// </summary>
		public OrderedDelegate eventListChanged = new OrderedDelegate();

		public bool AnyEventChanged
		{
			get { return AllEvents.Any(e => e.PointsChanged); }
		}

		private void Awake()
		{
			AllEvents = new List<ShortEventModel>();
		}

		public override void OnGameStarted()
		{
			base.OnGameStarted();
			Game.PlayerManager.initialized += OnPlayerInitialized;
		}

		/// <summary>
		/// A player logged in has no events until a refresh tells them; the list (empty) is told, so the events
		/// shown (EventManager's) are known from the start.
		/// </summary>
		private void OnPlayerInitialized()
		{
			AllEvents = new List<ShortEventModel>();
			eventListChanged.Invoke();
		}

		/// <summary>
		/// An event already known (same event and instance) takes its new state; the others are made.
		/// Events the server no longer sends are dropped.
		/// </summary>
		public void Refresh(Action onFinish)
		{
			Game.ConnectionManager.SendDataAndRegister<ShortEventsRequest, ShortEventsReply>(new ShortEventsRequest(), reply =>
			{
				var events = new List<ShortEventModel>();
				foreach (ShortEventInfo proto in reply.events)
				{
					ShortEventModel model = AllEvents.FirstOrDefault(e => e.Id.Accept(proto.id)) ?? new ShortEventModel(Content, proto);
					model.Update(proto);
					events.Add(model);
				}
				bool listChanged = !events.SequenceEqual(AllEvents);
				AllEvents = events;
				if (listChanged)
				{
					eventListChanged.Invoke();
				}
				onFinish?.Invoke();
			});
		}

		/// <summary>
		/// onReward gets the threshold's reward; it is not called when the server gives none (not
		/// reached, or claimed already).
		/// </summary>
		public void ClaimReward(ShortEventModel shortEvent, ShortEventThresholdContentModel threshold, Action<ClaimableRewardModel> onReward)
		{
			var request = new ClaimShortEventRewardRequest
			{
				id = new EventInstanceId { eventId = shortEvent.Id.EventId, instanceId = shortEvent.Id.InstanceId },
				thresholdId = threshold.Id
			};
			Game.ConnectionManager.SendDataAndRegister<ClaimShortEventRewardRequest, ClaimShortEventRewardReply>(request, reply =>
			{
				if (reply.reward != null)
				{
					shortEvent.SetupClaimed(threshold);
					onReward(Game.RewardManager.Create(reply.reward));
				}
			});
		}

		public void ClearProgressChangedDetails()
		{
			AllEvents.ForEach(e => e.ClearProgressChange());
		}
	}
}
