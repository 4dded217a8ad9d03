/*
 * Tab header for a rod panel. It shows an active state, the rod count and a badge for new rods,
 * and raises clicked with itself when its button is pressed.
 */
using System;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Utils;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
    public class RodPanelTabElement : MonoBehaviour
    {
        public event Action<RodPanelTabElement> clicked;

        [SerializeField]
        private ToggleStateSwitch isActiveStateSwitch;
        [SerializeField]
        private NotificationElementInjector notificator;
        [SerializeField]
        private Button button;
        [SerializeField]
        private TextContent rodsAmount;
        [SerializeField]
        private ToggleStateSwitch isAmountGrayedOut;

        private SimpleAmountNotification notificatorAmount;
  

        void Awake()
        {
            button.clicked += OnClicked;
        }

        public void SetActiveState(bool isActive)
        {
            isActiveStateSwitch.Switch(isActive);
        }

        public void SetNewRodsAmount(int newRodsAmount)
        {
            // Any positive count builds a fresh notification and shows the badge, while zero or a
            // negative count hides it. For example, 2 shows a badge for 2 and 0 hides the badge.
            if(newRodsAmount > 0)
            {
                notificatorAmount = new SimpleAmountNotification(newRodsAmount);
                notificator.Component.SetNotifications(new AmountNotification[] { notificatorAmount });
                notificator.gameObject.SetActive(true);
            }
            else
            {
                notificator.gameObject.SetActive(false);
            }
        }

        public void SetRodsAmount(int amount)
        {
            rodsAmount.text = amount.ToString();
            // A count of 0 grays the number out, so 0 shows a gray 0 and 4 shows a normal 4.
            // Revalidate is called after the text is written.
            isAmountGrayedOut.Switch(amount == 0);
            rodsAmount.Revalidate();
            
        }

        private void OnClicked(Button b)
        {
            if(clicked != null)
            {
                clicked(this);
            }
        }
    }
}
