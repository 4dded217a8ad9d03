/*
 * Draws the duel overlay: both player profiles, a countdown timer, the opponent action panel, the
 * chat panel and chat bubbles, all fed from the one DuelModel given to Setup. Setup hides the chat
 * parts or the action panel when the duel settings turn them off. It also subscribes to the
 * model's update so the timer is re-read while the duel is in progress. When the top window
 * changes, a state switch and the chat's visibility follow whether that window carries the Fishing
 * tag.
 */
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Content.Duels;
using Assets.Code.Model.Duels;
using Assets.Code.Utils;
using Assets.Code.View.Elements;
using Assets.Code.View.Elements.Duel;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	public class DuelSharedWindow : SharedWindow
	{
		public OrderedDelegate<DuelChatItemContentModel> chatClicked = new OrderedDelegate<DuelChatItemContentModel>();

		[SerializeField]
		private DuelPlayerProfileElement playerElement;

		[SerializeField]
		private DuelPlayerProfileElement opponentElement;

		[SerializeField]
		private DuelTimerElement timer;

		[SerializeField]
		private OpponentActionPanel actionPanel;

		[SerializeField]
		private DuelChatPanelElement chat;

		[SerializeField]
		private ChatBubbleElement[] chatBubbles;

		[SerializeField]
		private ToggleStateSwitch duringFishingStateSwitch;

		private DuelModel duelModel;

		/// <summary>
		/// Chat clicks are wired in Awake, so they reach chatClicked even before Setup runs.
		/// </summary>
		private void Awake()
		{
			chat.clicked += chatClicked;
		}

		public void Setup(DuelModel duelModel)
		{
			this.duelModel = duelModel;
			playerElement.Setup(duelModel);
			opponentElement.Setup(duelModel);
			actionPanel.Setup(duelModel);
			chat.Setup(duelModel);
			chatBubbles.ForEach(delegate(ChatBubbleElement b)
			{
				b.Setup(duelModel);
			});
			// The timer first gets the end timestamp known at setup. UpdateTimer later refreshes
			// it.
			timer.Setup(duelModel.EndTimestamp);
			if (!duelModel.Settings.ChatEnabled)
			{
				chat.gameObject.SetActive(false);
				chatBubbles.ForEach(delegate(ChatBubbleElement b)
				{
					b.gameObject.SetActive(false);
				});
			}
			if (!duelModel.Settings.ShowOpponentFish)
			{
				actionPanel.gameObject.SetActive(false);
			}
			// Each model update re-applies EndTimestamp, so a changed end time reaches the timer.
			duelModel.update += UpdateTimer;
			// Starts in the not-fishing state until OnTopWindowChanged reports a Fishing-tagged
			// window.
			duringFishingStateSwitch.Switch(false);
		}

		public void OnDuelFinished()
		{
			actionPanel.Reset();
		}

		public void HideChat()
		{
			chat.gameObject.SetActive(false);
		}

		/// <summary>
		/// Reactivates the chat panel without checking ChatEnabled, so it also shows chat that
		/// Setup hid through settings.
		/// </summary>
		public void ShowChat()
		{
			chat.gameObject.SetActive(true);
		}

		public void ReloadModel()
		{
			playerElement.ReloadModel();
		}

		private void UpdateTimer()
		{
			// Outside IN_PROGRESS the timer keeps its last value.
			if (duelModel.State == DuelState.IN_PROGRESS)
			{
				timer.Setup(duelModel.EndTimestamp);
			}
		}

		public override void OnTopWindowChanged(Window window)
		{
			duringFishingStateSwitch.Switch(window.HasTag(WindowTag.Fishing));
			// The chat is hidden with SetInvisible instead of being deactivated, so its GameObject
			// stays active.
			if (window.HasTag(WindowTag.Fishing))
			{
				chat.SetInvisible();
			}
			else
			{
				chat.SetVisible();
			}
		}
	}
}
