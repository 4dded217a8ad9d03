/*
 * Window for viewing one extended gear, with a gear panel, a perk panel, tooltip and info
 * elements, and a status bar. Awake wires the child events once. Horizontal flings on the gear
 * panel become next or previous requests with a swoosh sound, and the panel's upgrade and
 * perk-shuffle requests are raised again through this window's events. Setup hands the model to
 * both panels, and the owner can trigger the upgrade animation or lock and unlock the perk panel.
 */
namespace Assets.Code.View.Windows
{
	using System;
	using UnityEngine;
	using Dallato;
	using Code.Gui;
	using Code.Components.StatusBar;
	using Code.Model.Player;
	using Code.Utils;
	using Code.View.Elements;
	using Code.Enums;
	using Dallato.Input.Events;

	public class ExtendedGearWindow : Window, ISetupable<ExtendedGearWindow.Model>
	{
		[SerializeField] private StatusBarElementInjector statusBarElementInjector;
		[SerializeField] private ExtendedGearPanel gearPanel;
		[SerializeField] private Animator animator;
		[SerializeField] private ExtendedGearPerkPanel perkPanel;
		[SerializeField] private ButtonInjector premiumRodInfoButton;
		[SerializeField] private ExtendedGearPremiumInfoElement premiumInfo;
		[SerializeField] private ButtonInjector perkTooltipButton;
		[SerializeField] private ButtonInjector gearLevelButton;
		[SerializeField] private TooltipElement gearLevelTooltip;
		[SerializeField] private TooltipElement perkTooltipTooltip;

		public event Action nextExtendedGear;
		public event Action previousExtendedGear;
		public event Action<ExtendedGearPerkSlotModel> openPerkShuffleWindow;
		public Action gearUpgrade;

		private Model model;

		public override StatusBar StatusBar
		{
			get { return statusBarElementInjector; }
		}

		protected override void Awake()
		{
			base.Awake();
			Dallato.Util.GetGestureHandlers(gearPanel.gameObject).fling.Add(OnExtendedGearFling);
			gearPanel.gearUpgrade += OnExtendedGearUpgrade;
			perkPanel.openPerkShuffleWindow += OnOpenPerkShuffleWindow;
			premiumRodInfoButton.clicked += OnPremiumRodInfoButtonClicked;
			gearLevelButton.clicked += OnExtendedGearLevelButtonClicked;
			perkTooltipButton.clicked += OnPerkTooltipButtonClicked;
		}

		public void Setup(Model model)
		{
			this.model = model;
			gearPanel.Setup(model.ExtendedGear, model.Fishery, model.ElementCount, model.ElementIndex);
			perkPanel.Setup(model.ExtendedGear);
			// This only ever hides the PvP part; when ShowFullProgressBar is true, the status bar
			// is left as it is.
			if (!model.ShowFullProgressBar) StatusBar.PvpVisible = false;
		}

		public void AnimateUpgrade()
		{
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

		/// <summary>
		/// Returns whether the fling was horizontal, and vertical flings do nothing here. The sound
		/// plays only when a listener exists.
		/// </summary>
		private bool OnExtendedGearFling(FlingInfo info)
		{
			if (info.IsHorizontal)
			{
				// A positive x velocity means the next gear; any other value, zero included, means
				// the previous one.
				if (info.Velocity.x > 0)
				{
					if (nextExtendedGear != null)
					{
						Sound.PlaySoundEffect(SoundName.SWOOSH_1);
						nextExtendedGear();
					}
				}
				else
				{
					if (previousExtendedGear != null)
					{
						Sound.PlaySoundEffect(SoundName.SWOOSH_1);
						previousExtendedGear();
					}
				}
			}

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

		private void OnPremiumRodInfoButtonClicked()
		{
			// The premium info is refilled from the current model each time before it is shown, so
			// Setup must have run first.
			premiumInfo.Setup(model.ExtendedGear);
			premiumInfo.Show();
		}

		private void OnExtendedGearLevelButtonClicked()
		{
			gearLevelTooltip.Show();
		}

		private void OnPerkTooltipButtonClicked()
		{
			perkTooltipTooltip.Show();
		}

		/// <summary>
		/// Input for Setup. The gear, the fishery, ElementCount and ElementIndex are passed to the
		/// gear panel, and ShowFullProgressBar controls the PvP part of the status bar.
		/// </summary>
		public class Model
		{
			public ExtendedGearModel ExtendedGear;
			public FisheryModel Fishery;
			public int ElementIndex;
			public int ElementCount;
			public bool ShowFullProgressBar;
		}
	}
}
