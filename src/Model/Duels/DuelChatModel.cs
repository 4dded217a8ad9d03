/*
 * Keeps the duel's chat messages in two queues, one for what the opponent sent and one for the
 * player's own, filled by looking up ids in the chat item list that Setup stores. OnUpdate appends
 * each batch of opponent ids and fires chatFromOpponentArrived once per batch. NotifyPlayerChat
 * queues the player's choice, fires chatFromPlayerArrived and blocks sending until a timer reopens
 * it.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Code.Enums;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Duels;
using Dallato;
using Assets.Code.Model.Player;
using Assets.Code.Sockets;
using Assets.Code.Utils;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Duels
{
	public class DuelChatModel : DuelModelPart
	{
		public OrderedDelegate chatFromOpponentArrived = new OrderedDelegate();	
		public OrderedDelegate chatFromPlayerArrived = new OrderedDelegate();
		public OrderedDelegate canChatBeSendChanged = new OrderedDelegate();
		
		private LinkedList<DuelChatItemContentModel> opponentChatItems = new LinkedList<DuelChatItemContentModel>();
		private LinkedList<DuelChatItemContentModel> playerChatItems = new LinkedList<DuelChatItemContentModel>();
		
		/// <summary>
		/// Starts true, is set false after each player message and is set back to true by the timer
		/// task.
		/// </summary>
		private bool canChatBeSend = true;
		/// <summary>
		/// Stays -1 until the first player message schedules a cooldown task.
		/// </summary>
		private int canChatBeSendTimerTaskId = -1;
		
		public bool CanChatBeSend
		{
			get
			{
				return canChatBeSend;
			}
			set
			{
				DelegateHelper.ChangeValueAndNotifyUpdate(ref canChatBeSend, value, canChatBeSendChanged);
			}
		}

		public List<DuelChatItemContentModel> AllChatItems { get; private set; }

		public DuelChatItemContentModel PopOpponentChat()
		{
			return opponentChatItems.Pop();
		}

		public DuelChatItemContentModel PopPlayerChat()
		{
			return playerChatItems.Pop();
		}

		public void NotifyPlayerChat(string id)
		{
            // List.Find returns null when no item has this id.
            playerChatItems.AddLast(AllChatItems.Find(c => c.Id == id));
			// Cancelling the pending task first makes quick repeat messages restart the wait from
			// the latest one, so an older task cannot reopen sending early.
			Timer.RemoveTask(canChatBeSendTimerTaskId);
            chatFromPlayerArrived.Invoke();
            CanChatBeSend = false;
            canChatBeSendTimerTaskId = Timer.AddTask(() => 
            {
                CanChatBeSend = true;
            }, Content.DuelSettings.MinimalTimeBetweenChatMessages);
        }

        public override void Setup(Game game, ContentModel content, DuelModel duel)
        {
            base.Setup(game, content, duel);
            // Both NotifyPlayerChat and OnUpdate search this list, so Setup must run before any
            // chat arrives.
            AllChatItems = content.AllDuelChatItems;
        }

		public override void OnUpdate(DuelStatusMessage msg)
		{
			base.OnUpdate(msg);
			// Skipping empty batches keeps the opponent event from firing on every status message.
			if (msg.opponentChats.Count > 0)
			{
				msg.opponentChats.ForEach(c => opponentChatItems.AddLast(AllChatItems.Find(_c => _c.Id == c)));
				chatFromOpponentArrived.Invoke();
			}
		}
    }
}
