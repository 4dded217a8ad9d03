using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Events;
using Assets.Code.Model.Events.ClanEvents;
using Assets.Code.Model.Proto;
using Dallato;

namespace Assets.Code.Managers
{
	/// <summary>
	/// The events of the player's clan, refreshed from the server; each knows the player's clan
	/// (ClanManager.MyClanModel) and follows it when it changes.
	/// </summary>
	public class ClanEventManager : AbstractGameManager
	{
		public List<ClanEventModel> AllEvents { get; private set; }

		/// <summary>
		/// Raised when an event comes or goes.
		/// </summary>
		public OrderedDelegate eventListChanged = new OrderedDelegate();

		/// <summary>
		/// The running event shown first (highest ShowPriority), else the first event; null with no
		/// events.
		/// </summary>
		public ClanEventModel MainEvent
		{
			get
			{
				return AllEvents.Where(e => e.Status.State == EventState.Active).OrderByDescending(e => e.ShowPriority).FirstOrDefault()
					?? AllEvents.FirstOrDefault();
			}
		}

		public bool AnyEventChanged
		{
			get { return AllEvents.Any(e => e.PointsChanged); }
		}

		private void Awake()
		{
			AllEvents = new List<ClanEventModel>();
		}

		public override void OnGameStarted()
		{
			base.OnGameStarted();
			Game.ClanManager.myClanChanged += OnMyClanChanged;
			Game.ConnectionManager.Register<ClanEventContributionInfo>(OnContribution);
		}

		/// <summary>
		/// An event already known takes its new state; the others are made. Events the server no
		/// longer sends are dropped.
		/// </summary>
		public void Refresh(Action onFinish)
		{
			Game.ConnectionManager.SendDataAndRegister<ClanEventsRequest, ClanEventsReply>(new ClanEventsRequest(), reply =>
			{
				var events = new List<ClanEventModel>();
				foreach (ClanEventInfo proto in reply.events)
				{
					ClanEventModel model = AllEvents.FirstOrDefault(e => e.Id.EventId == proto.eventId)
						?? new ClanEventModel(Content, Content.GetClanEvent(proto.eventId), proto, Game.ClanManager.MyClanModel);
					model.Update(proto, Game.PlayerManager.Player.Profile, Game.ClanManager.MyClanModel);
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

		public void ClearProgressChangedDetails()
		{
			AllEvents.ForEach(e => e.ClearProgressChange());
		}

		private void OnMyClanChanged()
		{
			AllEvents.ForEach(e => e.Update(Game.ClanManager.MyClanModel));
		}

		private void OnContribution(ClanEventContributionInfo contribution)
		{
			AllEvents.Where(e => e.Id.EventId == contribution.eventId).ToList().ForEach(e => e.Update(contribution));
		}
	}
}
