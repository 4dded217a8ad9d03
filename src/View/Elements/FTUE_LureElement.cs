/*
 * Shows one lure card in the first-time tutorial. When a LureModel is assigned, OnModelChanged
 * fills in the icon and name, and also tints the frame by rarity if colorFrame is set. A button
 * click is forwarded through clicked with the current model. NotifyChoosen and Disable only ever
 * turn their state switches on.
 */
using System;
using Assets.Code.Gui;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Player;
using Dallato;
using UnityEngine;
using Assets.Code.Utils;

namespace Assets.Code.View.Elements
{
    public class FTUE_LureElement : SetupableElement<LureModel>
    {

        [SerializeField]
        bool colorFrame = true;
        [SerializeField]
        Button button;
        [SerializeField]
        AssetBundleSpriteQuadContent icon;
        [SerializeField]
        TextContent nameText;
        [SerializeField]
        SpriteQuadContent frame;
        [SerializeField]
        ToggleStateSwitch choosenCardStateSwitch;
        [SerializeField]
        ToggleStateSwitch disabledStateSwitch;

        public event Action<LureModel> clicked;

        void Awake()
        {
            button.clicked += OnButtonClicked;
        }

        public void NotifyChoosen()
        {
            choosenCardStateSwitch.Switch(true);
        }

        public void Disable()
        {
            disabledStateSwitch.Switch(true);
        }

        protected override void OnModelChanged()
        {
            icon.AssetBundleEntryModel = model.FishIcon;
            // colorFrame is read only here, so SetColorFrame takes effect at the next model
            // change. While it is false, the frame keeps whatever color it had before.
            if (colorFrame)
            {
                frame.Color = Assets.Code.Utils.Static.GetLureRarityColor(model.Rarity);
            }
            nameText.Text = model.NameText;
        }

        void OnButtonClicked(Button button)
        {
            if(clicked != null)
            {
                clicked(model);
            }
        }

        public void SetColorFrame(bool colorFrame)
        {
            this.colorFrame = colorFrame;
        }
    }
}
