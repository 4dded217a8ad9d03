/*
 * Older perk tab that sets up the gear panel and the perk panel from the model and forwards their
 * events outward. Horizontal flings become next or previous gear, gear upgrades raise gearUpgrade,
 * and perk-slot requests raise openPerkShuffleWindow. The two tooltip buttons show their tooltips.
 * The perk tooltip button is also moved in depth relative to an active fullscreen blende, and
 * Update restores its position once that blende becomes inactive.
 */
using Assets.Code.Controllers;
using Assets.Code.Enums;
using Assets.Code.Utils;
using UnityEngine;
using Dallato.Input.Events;
using Assets.Code.Gui;
using Assets.Code.Model.Content;
using System;
using Dallato;
using Assets.Code.Model.Player;
using Assets.Code.View.TabbedPanels;
using Assets.Code.Model.Content.Item;


namespace Assets.Code.View.Elements.Gear
{
	public class OldGearPerksPanel : SimpleTabbedWindowPanel<OldGearPerksPanel.Model>
	{
		public class Model
		{
			public ExtendedGearModel ExtendedGear;
			public FisheryModel Fishery;
			public int ElementIndex;
			public int ElementCount;
		}

		// Serialized fields
		[SerializeField] private ExtendedGearPanel gearPanel = null;
		[SerializeField] private Animator animator = null;
		[SerializeField] private ExtendedGearPerkPanel perkPanel = null;
		[SerializeField] private ButtonInjector perkTooltipButton = null;
		[SerializeField] private ButtonInjector gearLevelButton = null;
		[SerializeField] private TooltipElement gearLevelTooltip = null;
		[SerializeField] private TooltipElement perkTooltipTooltip = null;

		private Vector3 perkButtonInitPosition;
		private GameObject blendeObject;
		private Model model;

		public event Action nextExtendedGear;
		public event Action previousExtendedGear;
		public event Action<ExtendedGearPerkSlotModel> openPerkShuffleWindow;
		public Action gearUpgrade;

		private void Awake()
		{
			gearPanel.gameObject.GetGestureHandlers().fling.Add(OnExtendedGearFling);
			gearPanel.gearUpgrade += OnExtendedGearUpgrade;
			perkPanel.openPerkShuffleWindow += OnOpenPerkShuffleWindow;
			gearLevelButton.clicked += OnExtendedGearLevelButtonClicked;
			perkTooltipButton.clicked += OnPerkTooltipButtonClicked;
			perkButtonInitPosition = perkTooltipButton.gameObject.transform.localPosition;
		}

		protected override void SetupPanel(Model model)
		{
			gearPanel.Setup(model.ExtendedGear, model.Fishery, model.ElementCount, model.ElementIndex);
			perkPanel.Setup(model.ExtendedGear);
		}

		public void AnimateUpgrade()
		{
			// The string must match a trigger parameter in the animator controller.
			animator.SetTrigger("upgrade");
		}

		public void LockPerkPanel()
		{
			perkPanel.SetLocked(true);
		}

		public void UnlockPerkPanel()
		{
			perkPanel.SetLocked(false);
		}
		
		private bool OnExtendedGearFling(FlingInfo info)
		{
			if (info.IsHorizontal)
			{
				// A fling with positive x velocity goes to the next gear; zero or negative goes to
				// the previous. The sound plays only when a subscriber exists.
				if (info.Velocity.x > 0)
				{
					if (nextExtendedGear != null)
					{
						Sound.PlaySoundEffect(SoundName.SWOOSH_1, false);
						nextExtendedGear();
					}
				}
				else if (previousExtendedGear != null)
				{
					Sound.PlaySoundEffect(SoundName.SWOOSH_1, false);
					previousExtendedGear();
				}
			}
			// True exactly for horizontal flings, whether or not any subscriber handled them.
			return info.IsHorizontal;
		}

		private void OnExtendedGearUpgrade()
		{
			if (gearUpgrade != null)
				gearUpgrade();
		}

		private void OnOpenPerkShuffleWindow(ExtendedGearPerkSlotModel model)
		{
			if (openPerkShuffleWindow != null)
				openPerkShuffleWindow(model);
		}

		private void OnExtendedGearLevelButtonClicked()
		{
			gearLevelTooltip.Show();
		}

		private void OnPerkTooltipButtonClicked()
		{
			perkTooltipTooltip.Show();

			// FindObjectsOfTypeAll also returns inactive objects, so the loop keeps only the
			// active ones; if several are active, the last one found wins.
			var objects = Resources.FindObjectsOfTypeAll<FullscreenBlendeElement>();
			for (int i = 0; i < objects.Length; ++i)
			{
				FullscreenBlendeElement blende = objects[i];
				if (blende.gameObject.activeInHierarchy)
				{
					blendeObject = blende.gameObject;
					// Sets z to 50 less than the blende's positionZ and keeps the original x and
					// y.
					perkTooltipButton.gameObject.transform.localPosition = 
					    new Vector3(perkButtonInitPosition.x, perkButtonInitPosition.y, blende.positionZ - 50);
				}
			}
		}

		void Update()
		{
			// Polled every frame; restores the button once the remembered blende has been
			// deactivated.
			if (blendeObject != null && !blendeObject.activeInHierarchy)
			{
				perkTooltipButton.gameObject.transform.localPosition = perkButtonInitPosition;
				blendeObject = null;
			}
		}
	}
}
