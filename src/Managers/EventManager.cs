/*
 * Merges short events and clan events into one list and routes the player from an event or an
 * event shortcut to the matching window state. The combined list is rebuilt whenever either
 * sub-manager reports a change, and eventListChanged is raised afterwards. Refresh asks both
 * sub-managers to reload in parallel and calls back once both have reported back.
 */
using Assets.Code.Enums;
using Assets.Code.Managers.Requests;
using Assets.Code.Model.Content.Events;
using Assets.Code.Model.Content.Item.Lure;
using Assets.Code.Model.Events;
using Assets.Code.Model.Events.ClanEvents;
using Assets.Code.Model.Events.ShortEvents;
using Assets.Code.Model.Player;
using Assets.Code.StateMachines.GameStateMachine;
using Assets.Code.Utils;
using Dallato;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Code.Managers
{
	public class EventManager : AbstractRequestGameManager
	{
		public List<EventModel> AllEvents { get; private set; }
		/// <summary>
		/// Each read sorts a fresh copy with EventHelper.Compare, so callers get a new list every
		/// time.
		/// </summary>
		public List<EventModel> SortedEvents { get { return ListHelper.Sorted(AllEvents, EventHelper.Compare); } }
		public List<EventModel> EventsOnMainscreen
		{
			get
			{
				// A locked SHORT_EVENTS feature hides every event from the main screen, clan
				// events included; otherwise only unfinished events are listed, sorted.
				return LockFeature.GetLockModel(LockFeatureType.SHORT_EVENTS).Locked ? 
					new List<EventModel>() : ListHelper.Sorted(AllEvents.Where(e=> e.Status.State != EventState.Finished).ToList(), EventHelper.Compare);
			}
		}
		public bool AnyEventChanged { get { return Game.ShortEventManager.AnyEventChanged || Game.ClanEventManager.AnyEventChanged; } }

		public OrderedDelegate eventListChanged = new OrderedDelegate();

		public override void OnGameStarted()
		{
			base.OnGameStarted();
			Game.ShortEventManager.eventListChanged += OnEventListChanged;
			Game.ClanEventManager.eventListChanged += OnEventListChanged;
		}

		public void Refresh(System.Action onFinish)
		{
			// The count of 2 matches the two refresh calls below, each decrementing it once on
			// completion.
			Semaphore semaphore = new Semaphore(2);
			Game.ShortEventManager.Refresh(semaphore.Decreament);
			Game.ClanEventManager.Refresh(semaphore.Decreament);
			semaphore.OnRelease(true, onFinish);
		}

		public void OpenEventWindow(EventModel e)
		{
			ShortEventModel shortEvent = e as ShortEventModel;
			if (shortEvent != null)
			{
				Game.GameStateMachine.AddState<ShortEventWindowState>().Setup(shortEvent);
			}
			ClanEventModel clanEvent = e as ClanEventModel;
			if (clanEvent != null)
			{
				// Clan event data is refreshed before its window opens; an event of neither type
				// opens nothing.
				Game.ClanEventManager.Refresh(() => Game.GameStateMachine.AddState<ClanEventWindowState>().Setup(clanEvent));
			}
		}

		public void OpenShortcut(EventShortcutContentModel shortcut)
		{
			switch (shortcut.Type)
			{
				case EventShortcutType.CardAlbum:
					LureModel lureModel = null;
					// Fish id takes precedence over lure id, then fishery id, where the fishery's
					// first BASIC-rarity lure is used; with none set, the album opens with a null
					// lure.
					if (shortcut.ShortcutFishId != null)
					{
						lureModel = Game.PlayerManager.Player.Backpack.GetLure(Content.GetFish(shortcut.ShortcutFishId).Lure.Id);
					}
					else if (shortcut.ShortcutLureId != null)
					{
						lureModel = Game.PlayerManager.Player.Backpack.GetLure(shortcut.ShortcutLureId);
					}
					else if (shortcut.ShortcutFisheryId != null)
					{
						string basicLureId = Game.FisheryManager.GetFishery(shortcut.ShortcutFisheryId).Lures.First(l => l.Rarity == LureRarity.BASIC).Id;
						lureModel = Game.PlayerManager.Player.Backpack.GetLure(basicLureId);
					}
					CardAlbumWindowState.OpenCardAlbum(lureModel);
					break;
				case EventShortcutType.Championships:
					Game.GameStateMachine.AddState<ChampionshipWindowState>();
					break;
				case EventShortcutType.ClanWindow:
					ClanWindowState.Open();
					break;
				case EventShortcutType.GearWindow:
					FisheryModel fisheryModel = null;
					// Gear id takes precedence over fish id, then fishery id; with none set, the
					// gear window opens with a null initial fishery.
					if (shortcut.ShortcutExtendedGearId != null)
					{
						fisheryModel = Game.FisheryManager.AllFisheries.First(f => f.ExtendedGearModel.Id == shortcut.ShortcutExtendedGearId);
					}
					else if (shortcut.ShortcutFishId != null)
					{
						fisheryModel = Game.FisheryManager.GetFishery(Content.GetFish(shortcut.ShortcutFishId).Fishery.Id);
					}
					else if (shortcut.ShortcutFisheryId != null)
					{
						fisheryModel = Game.FisheryManager.GetFishery(shortcut.ShortcutFisheryId);
					}
					Game.GameStateMachine.AddState<GearWindowState>().Setup(new GearWindowState.Model { InitialFishery = fisheryModel });
					break;
				case EventShortcutType.Shop:
					Game.GameStateMachine.AddState<ShopWindowState>().SetupEnterModel(Model.ShopEnterModel.FromEventGoal);
					break;
				case EventShortcutType.Mainscreen:
					Game.GameStateMachine.BackToMainscreen();
					break;
				case EventShortcutType.Duel:
					string fisheryId = shortcut.ShortcutFisheryId;
					// An explicit fishery id wins; otherwise the fish's fishery is used, and the
					// id stays null if neither is given.
					if (fisheryId == null && shortcut.ShortcutFishId != null)
					{
						fisheryId = Content.GetFish(shortcut.ShortcutFishId).Fishery.Id;
					}
					Game.DuelsManager.StartMatching(fisheryId);
					break;
				case EventShortcutType.Challenge:
					// The challenge window opens only once a status has been received and it is
					// not DISABLED; otherwise the player returns to the main screen.
					if (Game.ChallengesManager.Status != null && Game.ChallengesManager.Status.State != Model.Proto.ChallengeStatusReply.State.DISABLED)
					{
						Game.GameStateMachine.AddState<ChallengeWindowState>();
					}
					else
					{
						Game.GameStateMachine.BackToMainscreen();
					}
					break;
			}
		}

		public void ClearProgressChangedDetails()
		{
			Game.ShortEventManager.ClearProgressChangedDetails();
			Game.ClanEventManager.ClearProgressChangedDetails();
		}

		private void OnEventListChanged()
		{
			// A new list is built rather than cleared, so lists obtained earlier from AllEvents
			// are left unchanged; short events come before clan events until sorted.
			AllEvents = new List<EventModel>();
			AllEvents.AddRange(Game.ShortEventManager.AllEvents.Select(e => e as EventModel));
			AllEvents.AddRange(Game.ClanEventManager.AllEvents.Select(e => e as EventModel));
			eventListChanged.Invoke();
		}
	}
}
