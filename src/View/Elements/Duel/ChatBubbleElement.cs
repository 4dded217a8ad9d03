using Assets.Code.Model.Duels;
using Assets.Code.Utils;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Duel
{
    /// <summary>
    /// The bubble over one side of a duel (the player's or the opponent's): each chat item that side sends shows in it
    /// for a while.
    /// </summary>
    public class ChatBubbleElement : SetupableElement<DuelModel>
    {
        [SerializeField] private bool opponent;
        [SerializeField] private GameObject bubble;
        [SerializeField] private DuelChatElement item;
        [SerializeField] private float showTime = 3f;

        private int hideTaskId = -1;

        protected override void OnAttach(DuelModel model)
        {
            base.OnAttach(model);
            ChatArrived(model).Add(OnChatArrived);
        }

        protected override void OnDetach(DuelModel model)
        {
            base.OnDetach(model);
            ChatArrived(model).Remove(OnChatArrived);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Timer.RemoveTask(hideTaskId);
        }

        private OrderedDelegate ChatArrived(DuelModel model)
        {
            return opponent ? model.Chat.chatFromOpponentArrived : model.Chat.chatFromPlayerArrived;
        }

        /// <summary>
        /// A new item replaces the one shown and shows for the whole time again.
        /// </summary>
        private void OnChatArrived()
        {
            item.Setup(opponent ? model.Chat.PopOpponentChat() : model.Chat.PopPlayerChat());
            bubble.SetActive(true);
            Timer.RemoveTask(hideTaskId);
            hideTaskId = Timer.AddTask(() => bubble.SetActive(false), showTime);
        }
    }
}
