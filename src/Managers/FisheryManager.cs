using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Controllers.Animations;
using Assets.Code.Model.Item;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using UnityEngine;

namespace Assets.Code.Managers
{
	/// <summary>
	/// The fisheries as the player knows them and the fishery scene. Once the player is initialized, the last
	/// fishery the player's level unlocks is loaded; gear, line and lure are added to its scene.
	/// </summary>
	public class FisheryManager : AbstractGameManager
	{
		private const string FisheriesResourcePath = "Fisheries/";

		public event Action<FisheryModel> lastUnlockedFisheryUpdatedEvent;

		/// <summary>
		/// Another fishery has been loaded; CurrentFisheryModel is it.
		/// </summary>
		public event Action currentFisheryChangedEvent;

		private Dictionary<string, FisheryModel> fisheries = new Dictionary<string, FisheryModel>();
		private List<Action> onFisheryLoaded = new List<Action>();
		private GameObject scene;

		public FisheryModel LastUnlockedFishery { get; private set; }

		/// <summary>
		/// The fishery loaded; null until one is.
		/// </summary>
		public FisheryModel CurrentFisheryModel { get; private set; }

		/// <summary>
		/// The fisheries in their order.
		/// </summary>
		public IEnumerable<FisheryModel> AllFisheries
		{
			get { return fisheries.Values; }
		}

		/// <summary>
		/// The fisheries in their order, as a list of their own.
		/// </summary>
		public List<FisheryModel> FisheryModels
		{
			get { return fisheries.Values.ToList(); }
		}

		/// <summary>
		/// Which fish the player can see, of all fisheries.
		/// </summary>
		public VisibleFishModel VisibleFish
		{
			get { return Game.PlayerManager.Player.VisibleFish; }
		}

		/// <summary>
		/// The number of fish collections of all fisheries whose reward the player can claim.
		/// </summary>
		public GameObjectModel AllClaimableCollectionsCountModel { get; } = new GameObjectModel("claimableCollections");

		public FisheryAnimationController FisheryAnimationController { get; private set; }

		public bool IsFisheryLoaded
		{
			get { return FisheryAnimationController != null; }
		}

		private void Awake()
		{
			scene = new GameObject("FisheryScene");
		}

		public override void OnGameStarted()
		{
			base.OnGameStarted();
			Game.PlayerManager.initialized += OnPlayerInitialized;
		}

		public override void OnGameModelAvailable()
		{
			base.OnGameModelAvailable();
			fisheries = Content.Fisheries.OrderBy(f => f.Index).ToDictionary(f => f.Id, f => new FisheryModel(f));
		}

		public FisheryModel GetFishery(string id)
		{
			return fisheries[id];
		}

		/// <summary>
		/// Sets how far the player is in the stories of the fisheries named.
		/// </summary>
		public void UpdateStoryQuests(IEnumerable<StoryQuestInfo> storyQuests)
		{
			foreach (StoryQuestInfo info in storyQuests)
			{
				fisheries[info.fisheryId].StoryQuestsModel.Update(info);
			}
		}

		/// <summary>
		/// Puts the object into the fishery scene; it stays there when another fishery is loaded.
		/// </summary>
		public void AddToScene(GameObject gameObject)
		{
			gameObject.transform.SetParent(scene.transform, false);
		}

		/// <summary>
		/// Runs the action once a fishery is loaded, at once when one is.
		/// </summary>
		public void RegisterForFisheryLoaded(Action onLoaded)
		{
			if (IsFisheryLoaded)
			{
				onLoaded();
			}
			else
			{
				onFisheryLoaded.Add(onLoaded);
			}
		}

		/// <summary>
		/// The fisheries go in order; the last whose minimal level the player has reached is unlocked, the first at
		/// least, with those before it. Each fishery gets the player and the player's gear for it.
		/// </summary>
		private void OnPlayerInitialized()
		{
			int level = Game.PlayerManager.Player.Profile.Level;
			FisheryModel last = fisheries.Values.LastOrDefault(f => f.Content.MinimalLevel <= level) ?? fisheries.Values.First();
			Game.PlayerManager.Player.Backpack.SetupLastFishery(last);
			// The fisheries up to the last unlocked one are unlocked.
			bool unlocked = true;
			foreach (FisheryModel fishery in fisheries.Values)
			{
				fishery.SetExtendedGearModel(Game.PlayerManager.Player.Backpack.GetExtendedGear(fishery.Content.ExtendedGear.Id));
				fishery.SetPlayer(Game.PlayerManager.Player);
				fishery.SetUnlocked(unlocked);
				unlocked &= fishery != last;
			}
			UpdateStoryQuests(Game.PlayerManager.Player.StoryQuests);
			if (last != LastUnlockedFishery)
			{
				LastUnlockedFishery = last;
				if (lastUnlockedFisheryUpdatedEvent != null)
				{
					lastUnlockedFisheryUpdatedEvent(last);
				}
			}

			LoadFishery(last);
		}

		private void LoadFishery(FisheryModel fishery)
		{
			if (FisheryAnimationController != null)
			{
				Destroy(FisheryAnimationController.gameObject);
			}

			FisheryAnimationController = Instantiate(Resources.Load<FisheryAnimationController>(FisheriesResourcePath + fishery.Id), scene.transform);
			if (fishery != CurrentFisheryModel)
			{
				CurrentFisheryModel = fishery;
				if (currentFisheryChangedEvent != null)
				{
					currentFisheryChangedEvent();
				}
			}

			List<Action> actions = onFisheryLoaded;
			onFisheryLoaded = new List<Action>();
			actions.ForEach(action => action());
		}

		protected override void OnDestroy()
		{
			if (scene != null)
			{
				Destroy(scene);
			}
			base.OnDestroy();
		}
	}
}
