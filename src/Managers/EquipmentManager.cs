/*
 * Loads the fishing rod (extended gear), line and lure models for the player's current equipment
 * and wires their animation controllers together. After the player is initialized, every equipment
 * update compares the stored models with the equipment model and reloads only what differs. Each
 * of the three loads finishes on its own callback, which adds the object to the fishery scene,
 * attaches a controller, rewires the controllers, fires its one-shot loaded event and checks
 * whether all three are ready. Callers either register for one part or queue on WaitForEquipment
 * until all three objects exist.
 */
using System;
using System.Collections.Generic;
using Assets.Code.Controllers.Animations;
using Assets.Code.Controllers.Animations.RodLines;
using Assets.Code.Gui;
using Assets.Code.Model.Player;
using UnityEngine;

namespace Assets.Code.Managers
{
	public class EquipmentManager : AbstractGameManager
	{
		public event Action gearLoadedEvent;

		public event Action lureLoadedEvent;

		public event Action lineLoadedEvent;
		
		/// <summary>
		/// Each holder is configured through Setup with an asset and a completion callback; its
		/// Object being non-null is what the IsXLoaded properties treat as loaded.
		/// </summary>
		[SerializeField]
		private AssetBundleGameObject gearAssetBundleGameObject;
		
		[SerializeField]
		private AssetBundleGameObject lureAssetBundleGameObject;
		
		[SerializeField]
		private AssetBundleGameObject lineAssetBundleGameObject;
		
		private RodAnimationController rodAnimationController;

		private RodLineAnimationController lineAnimationController;
		
		private LureAnimationController lureAnimationController;

		private ExtendedGearModel gearModel;

		private RodModel rodModel;

		private bool isExtendedGearPremium;

		private bool rodsFullyUnlocked;

		private LureModel lureModel;
		
		private EquipmentModel equipmentModel;

		public override void OnGameStarted()
		{
			base.OnGameStarted();
			Game.PlayerManager.initialized += OnPlayerInitialized;
		}

		private void OnPlayerInitialized()
		{
			equipmentModel = Game.PlayerManager.Player.Equipment;
			equipmentModel.update += OnEquipmentUpdated;
			// Forced so the first update loads gear and lure even when the compared fields happen
			// to match the defaults.
			OnEquipmentUpdated(true);
		}

		public void FinishMinigame()
		{
			rodAnimationController.FinishMinigame();
			lineAnimationController.FinishMinigame();
			lureAnimationController.FinishMinigame();
		}

		/// <summary>
		/// Runs the callback at once if the gear object already exists, otherwise queues it on
		/// gearLoadedEvent, which is invoked and cleared after the next gear load, so each queued
		/// callback runs once.
		/// </summary>
		public void RegisterForExtendedGearLoaded(Action onExtendedGearLoaded)
		{
			if (IsExtendedGearLoaded)
			{
				onExtendedGearLoaded.Invoke();
			}
			else
			{
				gearLoadedEvent += onExtendedGearLoaded;
			}
		}

		public void RegisterForLureLoaded(Action onLureLoaded)
		{
			if (IsLureLoaded)
			{
				onLureLoaded.Invoke();
			}
			else
			{
				lureLoadedEvent += onLureLoaded;
			}
		}

		public void RegisterForLineLoaded(Action onLineLoaded)
		{
			if (IsLineLoaded)
			{
				onLineLoaded.Invoke();
			}
			else
			{
				lineLoadedEvent += onLineLoaded;
			}
		}

		public GameObject ExtendedGear
		{
			get { return gearAssetBundleGameObject.Object; }
		}

		public GameObject Lure
		{
			get { return lureAssetBundleGameObject.Object; }
		}

		public GameObject Line
		{
			get { return lineAssetBundleGameObject.Object; }
		}

		public RodAnimationController RodAnimationController { get { return rodAnimationController; } }

		public RodLineAnimationController LineAnimationController { get { return lineAnimationController; } }

		public LureAnimationController LureAnimationController { get { return lureAnimationController; } }

		public bool IsExtendedGearLoaded { get { return ExtendedGear != null; } }

		public bool IsLureLoaded { get { return Lure != null; } }

		public bool IsLineLoaded { get { return Line != null; } }

		public bool IsEquipmentLoaded { get { return IsExtendedGearLoaded && IsLineLoaded && IsLureLoaded; } }

		public void UpdateEquipment(bool force = false)
		{
			OnEquipmentUpdated(force);
		}

		protected override void OnDestroy()
		{
			if (equipmentModel != null)
			{
				equipmentModel.update -= OnEquipmentUpdated;
			}
			
			base.OnDestroy();
		}

		private void OnEquipmentUpdated()
		{
			OnEquipmentUpdated(false);
		}
		
		private void OnEquipmentUpdated(bool force)
		{
			// The non-short-circuit "|" means ShouldChangeGear is evaluated even when force is
			// true.
			if (ShouldChangeGear() | force)
			{
				ChangeGear(equipmentModel.ExtendedGearModel);
			}

			// Lure models are compared by reference, so a different instance triggers a reload
			// even with equal content.
			if (lureModel != equipmentModel.LureModel | force)
			{
				ChangeLure(equipmentModel.LureModel);
			}
		}

		private bool ShouldChangeGear()
		{
			// The last clause is reached only when the stored gearModel is the current one, so its
			// Id is the current gear's id; a changed equipped rod for the same gear then forces a
			// reload.
			return gearModel != equipmentModel.ExtendedGearModel
                || isExtendedGearPremium != equipmentModel.ExtendedGearModel.IsPremium
                || rodsFullyUnlocked != equipmentModel.ExtendedGearModel.RodsFullyUnlocked
                || rodModel != Game.PlayerManager.Player.Backpack.GetEquippedRod(gearModel.Id);
		}

		private void ChangeGear(ExtendedGearModel gearModel)
		{
			// The lure is released from the old rod before the rod and line are replaced.
			if (lureAnimationController != null)
			{
				lureAnimationController.ReleaseFromRod();
			}
			
			this.gearModel = gearModel;
			this.isExtendedGearPremium = gearModel.IsPremium;
            rodModel = Game.PlayerManager.Player.Backpack.GetEquippedRod(gearModel.Id);
            rodsFullyUnlocked = gearModel.RodsFullyUnlocked;
			rodAnimationController = null;
			Game.WindowManager.ShowThrobber(true);
            // With rods fully unlocked the visuals come from the equipped rod's current level,
            // otherwise from the gear model; the line below follows the same choice.
            gearAssetBundleGameObject.Setup(rodsFullyUnlocked ? rodModel.CurrentLevel.AssetModel : gearModel.AssetModel, OnExtendedGearLoaded);
		    
			lineAnimationController = null;
            // The throbber is shown once per load started here; OnExtendedGearLoaded and
            // OnLineLoaded each hide it once.
            Game.WindowManager.ShowThrobber(true);
            lineAssetBundleGameObject.Setup(rodsFullyUnlocked ? rodModel.CurrentLevel.LineAssetModel : gearModel.LineModelAssetBundleEntry, OnLineLoaded);
		}

		private void OnExtendedGearLoaded()
		{
			Game.FisheryManager.AddToScene(gearAssetBundleGameObject.Object);

			rodAnimationController = gearAssetBundleGameObject.Object.AddComponent<RodAnimationController>();
			rodAnimationController.lureReleaseEvent += OnLureReleased;


			// SetupControllers runs after each of the three loads and wires only the controllers
			// that exist, so whichever load finishes last completes the wiring regardless of
			// order.
			SetupControllers();
			
			Game.WindowManager.HideThrobber();

			if (gearLoadedEvent != null)
			{
				gearLoadedEvent.Invoke();
				gearLoadedEvent = null;
			}

			CheckEquipmentLoaded();
		}
		
		private void OnLineLoaded()
		{
			Game.FisheryManager.AddToScene(lineAssetBundleGameObject.Object);
			
			lineAnimationController = lineAssetBundleGameObject.Object.AddComponent<RodLineAnimationController>();
			lineAnimationController.fellIntoWater += OnLineFellIntoToWater;
			
			SetupControllers();
			
			Game.WindowManager.HideThrobber();

			// The line needs the fishery's fish camera and catch position, which may not be
			// available yet.
			Game.FisheryManager.RegisterForFisheryLoaded(OnFisheryLoaded);

			if (lineLoadedEvent != null)
			{
				lineLoadedEvent.Invoke();
				lineLoadedEvent = null;
			}

			CheckEquipmentLoaded();
		}

		private void OnFisheryLoaded()
		{
			// The line may have been reloaded and its controller cleared by the time the fishery
			// is ready.
			if (lineAnimationController != null)
			{
				lineAnimationController.Init(Game.FisheryManager.FisheryAnimationController.FishCamera, Game.FisheryManager.FisheryAnimationController.FishCatchTransform.position);
			}
		}

		public void WaitForEquipment(Action onLoaded)
		{
			if (onLoaded == null)
				return;
			
			if (IsEquipmentLoaded)
			{
				onLoaded.Invoke();
				return;
			}
			
			// Callbacks wait here until CheckEquipmentLoaded finds all three objects present.
			this.onLoaded.Add(onLoaded);
		}

		private void CheckEquipmentLoaded()
		{
			if (IsEquipmentLoaded)
				NotifyEquipmentLoaded();
		}
		
		private void NotifyEquipmentLoaded()
		{
			if (onLoaded.Count > 0)
			{
				// The list is swapped out before invoking, so a callback that calls
				// WaitForEquipment again lands in the new list and is not run in this pass.
				List<Action> copy = onLoaded;
				onLoaded = new List<Action>();
				copy.ForEach(o => o.Invoke());
			}
		}
		
		private void ChangeLure(LureModel lure)
		{
			lureModel = lure;
			// Cleared so handlers such as OnLineFellIntoToWater and SetupControllers skip the lure
			// until the new one has loaded.
			lureAnimationController = null;
			
			Game.WindowManager.ShowThrobber(true);
            lureAssetBundleGameObject.Setup(lure.CurrentUpgrade.AssetModel, OnLureLoaded);
		}

		private void OnLureLoaded()
		{
			Game.FisheryManager.AddToScene(Lure);

			lureAnimationController = Lure.AddComponent<LureAnimationController>();
			// The lure's default transform is set before SetupControllers attaches it to the line
			// and rod bones.
			lureAnimationController.SetDefaultTransform();

			SetupControllers();

			Game.WindowManager.HideThrobber();

			if (lureLoadedEvent != null)
			{
				lureLoadedEvent.Invoke();
				lureLoadedEvent = null;
			}

			CheckEquipmentLoaded();
		}

		private void OnLineFellIntoToWater()
		{
			if (lureAnimationController != null && lureAnimationController.gameObject != null)
			{
				lureAnimationController.OnLineFellIntoWater();
			}
		}

		private void OnLureReleased()
		{
			// Both the line and the lure controllers must exist; either may be absent while reloading.
			if (lineAnimationController != null && lineAnimationController.gameObject != null
				&& lureAnimationController != null && lureAnimationController.gameObject != null)
			{
				lineAnimationController.LureAttach(Lure.transform.position);
				lureAnimationController.AttachToLine();
			}
		}

		private void SetupControllers()
		{
			// The line is tied to the rod's line end and lure bone, the lure to the line's lure
			// bone, and separately the lure to the rod's lure bone.
			if (lineAnimationController != null)
			{
				if (rodAnimationController != null)
				{
					lineAnimationController.Init(rodAnimationController.RodLineEndTransform, rodAnimationController.LureBoneTransform);
				}
			
				if (lureAnimationController != null)
				{
					lureAnimationController.SetupLineBone(lineAnimationController.LureBoneTransform);
				}
			}

			if (rodAnimationController != null && lureAnimationController != null)
			{
				lureAnimationController.SetupRodBone(rodAnimationController.LureBoneTransform);
			}
		}

		private List<Action> onLoaded = new List<Action>();
	}
}
