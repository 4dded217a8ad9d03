/*
 * Rating prompt: the five-star button raises fiveStar, while the lower-rating button only switches
 * to the COMMENT state, where typed text is raised through send. Setup shows the hard-currency
 * reward amount.
 */
using UnityEngine;
using Assets.Code.Model.Content.Reward;
using Dallato;
using Assets.Code.Gui.StateSwitches;
using System;
using System.Globalization;
using Assets.Code.Gui;

namespace Assets.Code.View.Windows {
	public class RateUsWindow : Window, ISetupable<RewardContentModel> {

		public OrderedDelegate fiveStar = new OrderedDelegate();
		public OrderedDelegate<String> send = new OrderedDelegate<String>();

		[SerializeField] private ButtonInjector fiveStarButton;
		[SerializeField] private ButtonInjector oneToFourStarButton;
		[SerializeField] private ButtonInjector sendButton;
		[SerializeField] private RateUsWindowStateSwitch stateSwitch;
		[SerializeField] private KeyboardInput input;
		[SerializeField] private TextContent rewardText;

        protected override void Awake() {
            base.Awake();
			fiveStarButton.clicked += fiveStar;
			// No event is raised here; the caller hears about a lower rating only if text is sent.
			oneToFourStarButton.clicked += () => {
				stateSwitch.Switch(RateUsWindowStateSwitch.State.COMMENT);
			};
			sendButton.clicked += () => {
				send.Invoke(input.Text);
			};

		}

		public void Setup(RewardContentModel reward) {
			// Shows the lower bound of the pack's hard-currency range, formatted with invariant
			// culture so the digits carry no locale separators.
			rewardText.Text = reward.CurrentPack.GetResourceAmount(Enums.ResourceType.HARD_CURRENCY).Min.ToString(CultureInfo.InvariantCulture);
		}
	}
}
