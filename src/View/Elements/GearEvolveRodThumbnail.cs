/*
 * Wraps an injected RodThumbnail for the gear-evolve screen. A non-null RodModel sets up the
 * thumbnail and turns the applied switch on, while null turns it off. Clicks on the thumbnail are
 * re-raised as clicked, with this wrapper as the argument.
 */
using System;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Player;
using Assets.Code.View.Elements.Gear;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
    public class GearEvolveRodThumbnail : SetupableElement<RodModel>
    {
        public event Action<GearEvolveRodThumbnail> clicked;

        [SerializeField]
        ToggleStateSwitch rodAppliedStateSwitch;
        
        [SerializeField]
        RodThumbnailInjector rodSlot;

        void Awake()
        {
            rodSlot.Component.clicked += OnClicked;
        }

        protected override void OnModelChanged()
        {
            base.OnModelChanged();

            if (model != null)
            {
                rodSlot.Component.Setup(model);
                rodAppliedStateSwitch.Switch(true);
            }
            else
            {
                // The inner thumbnail is not reset here, so it keeps the last rod it was given.
                rodAppliedStateSwitch.Switch(false);
            }
        }

        private void OnClicked(RodThumbnail g)
        {
            if (clicked != null)
            {
                clicked(this);
            }
        }
    }
}
