/*
 * Shows the duel chat picker: a toggle button that opens a panel of icon and text chat items taken
 * from the duel model. OnModelChanged splits the chat items by type and fills the matching element
 * pools, hiding unused slots. Tapping the toggle opens or closes the panel. Picking an item
 * toggles the panel and forwards the item through clicked. The toggle's enabled state follows
 * CanChatBeSend and forceBlock, and is refreshed on attach and whenever the chat reports a change.
 */
using System;
using System.Linq;
using Assets.Code.Gui;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Content.Duels;
using Assets.Code.Model.Duels;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Duel
{
    public class DuelChatPanelElement : SetupableElement<DuelModel>
    {
        public OrderedDelegate<DuelChatItemContentModel> clicked = new OrderedDelegate<DuelChatItemContentModel>();

        [SerializeField]
        private ElementVisibilityStateSwitch visibilityStateSwitch;
        [SerializeField]
        private DuelChatElement[] iconElements;
        [SerializeField]
        private PackLayout iconElementsPackLayout;
        [SerializeField]
        private DuelChatElement[] textElements;
        [SerializeField]
        private PackLayout textElementsPackLayout;
        [SerializeField]
        private Button showIcon;

        private bool isShown;
        private bool forceBlock;

        void Awake()
        {
            showIcon.clicked += OnTap;
            foreach(var e in iconElements)
            {
                e.clicked += OnItemClicked;
            }
            foreach (var e in textElements)
            {
                e.clicked += OnItemClicked;
            }
        }

        /// <summary>
        /// forceBlock is read only by SetupShowIcon, which runs on attach and on
        /// canChatBeSendChanged, so a new value takes effect at the next of those.
        /// </summary>
        public void SetupForceBlock(bool forceBlock)
        {
            this.forceBlock = forceBlock;
        }

        public void SetInvisible()
        {
            isShown = false;
            visibilityStateSwitch.Switch(ElementVisibilityStateSwitch.State.BASIC);
        }

        public void SetVisible()
        {
            isShown = false;
            visibilityStateSwitch.Switch(ElementVisibilityStateSwitch.State.HIDDEN);
        }

        protected override void OnModelChanged()
        {
            Setup(iconElements, model.Chat.AllChatItems.Where(c => c.Type == DuelChatItemType.Icon).ToList(), iconElementsPackLayout);
            Setup(textElements, model.Chat.AllChatItems.Where(c => c.Type == DuelChatItemType.Text).ToList(), textElementsPackLayout);
        }

        /// <summary>
        /// Items fill elements by index; surplus elements are deactivated and surplus items are
        /// dropped. Example: 5 elements and 3 items show elements 0 to 2 and hide 3 and 4.
        /// </summary>
        private void Setup(DuelChatElement[] elements, System.Collections.Generic.List<DuelChatItemContentModel> items, PackLayout packLayout)
        {
            for (int i = 0; i < elements.Length; i++)
            {
                if (i < items.Count)
                {
                    elements[i].gameObject.SetActive(true);
                    elements[i].Setup(items[i]);
                }
                else
                {
                    elements[i].gameObject.SetActive(false);
                }
            }

            packLayout.Revalidate();
        }

        private void OnTap(Button ti)
        {
            // The BASIC state, which SetInvisible sets, makes the toggle ignore taps.
            if(visibilityStateSwitch.Current== ElementVisibilityStateSwitch.State.BASIC)
            {
                return;
            }

            // Opening the panel needs CanChatBeSend, but an open panel can always be closed.
            if(!isShown && !model.Chat.CanChatBeSend)
            {
                return;
            }

            Switch();
        }

        private void Switch()
        {
            isShown = !isShown;
            visibilityStateSwitch.Visible = isShown;
        }

        /// <summary>
        /// Toggles the panel before notifying listeners, so an open panel is closed by the time
        /// they handle the item.
        /// </summary>
        private void OnItemClicked(DuelChatItemContentModel itemModel)
        {
            Switch();
            clicked.Invoke(itemModel);
        }

        protected override void OnAttach(DuelModel model)
        {
            base.OnAttach(model);

            model.Chat.canChatBeSendChanged += SetupShowIcon;
            SetupShowIcon();
        }

        protected override void OnDetach(DuelModel model)
        {
            base.OnDetach(model);

            model.Chat.canChatBeSendChanged -= SetupShowIcon;
        }

        private void SetupShowIcon()
        {
            showIcon.SetEnabled(model.Chat.CanChatBeSend && !forceBlock);
        }
    }
}
