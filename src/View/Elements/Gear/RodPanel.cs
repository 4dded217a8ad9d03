/*
 * Detail panel for one rod. Setup goes through OnModelUpdated, which fills the rod info element,
 * the basic properties, the optional extra properties and the header sprite. SetupWithAnimation
 * defers the change: it stores postAnimationModel and fires the switch trigger. When the animator
 * reports that the switch state has exited, OnSwitchEnd applies Setup and the equipped appearance.
 * The state-exit subscription exists only while the panel is enabled.
 */
using System;
using System.Linq;
using Assets.Code.Controllers.Animators;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Content.Item.Gear;
using Assets.Code.Model.Player;
using Assets.Code.Utils;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Gear
{
	public class RodPanel : LockableElement<RodModel>
	{
		private static readonly int SWITCH_PANEL_ANIMATION_TRIGGER = Animator.StringToHash("switchPanel");
		/// <summary>
		/// Compared with the exiting state's hash in OnSwitchEnd to recognise the end of the switch
		/// animation.
		/// </summary>
		private static readonly int SWITCH_PANEL_STATE = Animator.StringToHash("GearPanelSwitchAnimation");

		[SerializeField] private BasicRodPropertiesInjector basicProperties;

		[Header("Uses either component or injector")]
		[SerializeField] private RodInfoElement rodElement;
		[SerializeField] private RodInfoElementInjector rodElementInjector;

		[Header("Can be null")]
		[SerializeField] private ExtraRodProperties rodProperties;

		[SerializeField] private ToggleStateSwitch isEquippedRodStateSwitch;
		[SerializeField] private Animator switchAnimator;
		[SerializeField] private SpriteQuadContent equippedHeaderSprite;
		[SerializeField] private Button infoButton;

		private RodModel postAnimationModel;
		public OrderedDelegate<RodModel> showInfo = new OrderedDelegate<RodModel>();
		/// <summary>
		/// The serialized component takes precedence; the injector's component is used when it is
		/// null.
		/// </summary>
		private RodInfoElement RodElement => rodElement ?? rodElementInjector.Component;
		public bool IsEquippedRod { get; private set; }

		private void Awake()
		{
			if (infoButton != null)
			{
				// The lambda reads model at click time, so it reports whichever rod is currently
				// shown.
				infoButton.clicked += b => showInfo.Invoke(model);
			}
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			if (switchAnimator != null)
			{
				// Requires the switch animator controller to carry an
				// OnStateExitEventAnimatorBehaviour. Pairing the subscription with OnDisable keeps
				// handlers from piling up across enables.
				switchAnimator.GetBehaviour<OnStateExitEventAnimatorBehaviour>().onStateExitEvent += OnSwitchEnd;
			}
		}

		protected override void OnDisable()
		{
			base.OnDisable();
			if (switchAnimator != null)
			{
				switchAnimator.GetBehaviour<OnStateExitEventAnimatorBehaviour>().onStateExitEvent -= OnSwitchEnd;
			}
		}

		public void SwitchAppearance(bool isEquippedRod, bool instant = false)
		{
			// The flag is always stored; without instant, the state switch changes only in
			// OnSwitchEnd.
			IsEquippedRod = isEquippedRod;
			if (instant)
				isEquippedRodStateSwitch.Switch(isEquippedRod);
		}

		public void SetupWithAnimation(RodModel model)
		{
			postAnimationModel = model;
			// Requires switchAnimator to be assigned; the model is applied only when the switch
			// state exits.
			switchAnimator.SetTrigger(SWITCH_PANEL_ANIMATION_TRIGGER);
		}

		protected override void OnModelUpdated()
		{
			base.OnModelUpdated();
			RodElement.Setup(model);
			basicProperties.Component.Setup(model.CurrentLevel);
			if (rodProperties != null)
			{
				rodProperties.Setup(model);
			}
			if (equippedHeaderSprite != null)
			{
				equippedHeaderSprite.Sprite = Static.GetRodLevelHeaderSprite(model.Level);
			}
		}

		public void SetupWithLevel(RodLevelContentModel level)
		{
			RodElement.SetupWithLevel(level);
			basicProperties.Component.Setup(level);
		}

		public void HighlightBetterProperties(RodPanel otherPanel)
		{
			// Compares this panel's basic properties against the other panel's.
			basicProperties.Component.HighlightBetterProperties(otherPanel.basicProperties.Component);
		}

		public void SetPanelLocked(bool isLocked)
		{
			SetLocked(isLocked);
			RodElement.SetLocked(isLocked);
			if (rodProperties != null)
			{
				rodProperties.SetLocked(isLocked);
			}
		}

		public void AnimateEvolve(Action onFinish)
		{
			RodElement.SetupWithLevel(model.CurrentLevel);
			// Animates the basic properties from PreviousLevel to CurrentLevel, then settles on
			// CurrentLevel. Without extra properties, onFinish runs at once; otherwise the last
			// property, at index Count - 1, is revealed and marked new, and onFinish is handed to
			// AnimateShow.
			basicProperties.Component.SetupWithAnimation(model.PreviousLevel, model.CurrentLevel, () =>
			{
				basicProperties.Component.Setup(model.CurrentLevel);
				if (rodProperties == null)
				{
					onFinish?.Invoke();
					return;
				}
				rodProperties.Unlock();
				rodProperties.Setup(model);
				rodProperties.AnimateShow(onFinish, model.Properties.Count() - 1);
				rodProperties.MarkAsNew(model.Properties.Count() - 1);
			});
		}

		private void OnSwitchEnd(int stateNameHash)
		{
			// Exits from other animator states are ignored.
			if (stateNameHash == SWITCH_PANEL_STATE)
			{
				Setup(postAnimationModel);
				isEquippedRodStateSwitch.Switch(IsEquippedRod);
			}
		}
	}
}
