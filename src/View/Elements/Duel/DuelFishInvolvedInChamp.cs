/*
 * Tooltip element that shows itself when its serialized button is clicked; the click is wired in
 * Awake after the base setup.
 */
using Assets.Code.Gui;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Duel
{
    public class DuelFishInvolvedInChamp : TooltipElement
    {
        [SerializeField]
        private Button button;

        protected override void Awake()
        {
            base.Awake();

            button.clicked += OnButtonClicked;
        }

        private void OnButtonClicked(Button obj)
        {
            Show();
        }
    }
}
