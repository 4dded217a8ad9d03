/*
 * Selectable lure card in an assignment list. A model update fills the thumbnail, fish name and
 * level panel, and a button click reports the model through selected. The click does not change
 * selection; the owner sets IsSelected, which keeps the flag and the visual switch in step.
 */
using System;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Player;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
    public class LureCardAssignElement : UpdatableElement<LureModel>
    {
        public Action<LureModel> selected;

        [SerializeField]
        private LureCardThumbnailElementInjector thumbnail;
        [SerializeField]
        private Button button;
        [SerializeField]
        private ToggleStateSwitch isSelectedStateSwitch;
        [SerializeField]
        private LockitTextContent fishName;
        [SerializeField]
        private LevelPanel level;

        private bool isSelected;

        public bool IsSelected
        {
            get
            {
                return isSelected;
            }

            set
            {
                isSelected = value;
                isSelectedStateSwitch.Switch(value);
            }
        }

        void Awake()
        {
            button.clicked += OnButtonClicked;
        }

        protected override void OnModelUpdated()
        {
            thumbnail.Component.Setup(model.Content);
            fishName.Text = model.Fish.TranslationId;
            // The level is shown one higher, so a model level of 0 appears as 1 against MaxLevel.
            level.Setup(model.Level + 1, model.MaxLevel, model.Rarity);
        }

        private void OnButtonClicked(Button b)
        {
            if(selected != null)
            {
                selected(model);
            }
        }
    }
}
