/*
 * Fills a rod property description card from content data and a level, where the level picks the
 * star state.
 */
using System;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Content.Item.Gear;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
    public class RodPropertyContentSlotElement : MonoBehaviour, ISetupable<RodPropertyContentModel, int>
    {
        [SerializeField]
        AssetBundleSpriteQuadContent icon;
        [SerializeField]
        LockitTextContent nameText;
        [SerializeField]
        TextContent description;
        [SerializeField]
        StarsStateSwitch starsStateSwitch;

        #region Setupable 

        public void Setup(RodPropertyContentModel model, int level)
        {
            description.Text = model.Description;
            icon.AssetBundleEntryModel = model.ModificatorIcon;
            nameText.Text = model.TranslationId;

            // The state name is built as STAR plus the level, so level 3 parses to STAR3. A level
            // with no matching member makes Enum.Parse throw ArgumentException.
            starsStateSwitch.Switch((StarsStateSwitch.State)Enum.Parse(typeof(StarsStateSwitch.State), "STAR" + level.ToString()));
        }

        #endregion
    }
}
