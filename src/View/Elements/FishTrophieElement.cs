/*
 * Fills one fish trophy slot from a FishInCollectionModel, or hides the whole slot when given
 * null. A fish that is not yet visible still gets its large icon and stars. Its state switch goes
 * to Hidden, and its name shows the hidden_fish translation id instead of the fish's own.
 */
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Player;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
    public class FishTrophieElement : MonoBehaviour
    {
        const string HIDDEN_FISH_TRANSLATION_ID = "hidden_fish";

        [SerializeField]
        FishCollectionTrophieStateSwitch fishCollectionTrophieStateSwitch;
        [SerializeField]
        LockitTextContent fishNameText;
        [SerializeField]
        LureStarsPanel starsPanel;
        [SerializeField]
        AssetBundleSpriteQuadContent fishIconAssetBundle;
        [SerializeField]
        FishElement fishIconButton; 

        public void Setup(FishInCollectionModel fishModel)
        {
            // Null means an empty slot, so the object is deactivated and nothing else is set. The
            // next non-null Setup reactivates it.
            if(fishModel == null)
            {
                gameObject.SetActive(false);
                return;
            }

            gameObject.SetActive(true);
            fishIconAssetBundle.AssetBundleEntryModel = fishModel.Fish.LargeIcon;
            fishCollectionTrophieStateSwitch.Switch(fishModel.IsVisible 
                ? FishCollectionTrophieStateSwitch.State.Visible 
                : FishCollectionTrophieStateSwitch.State.Hidden);
            fishNameText.Text = fishModel.IsVisible ? fishModel.Fish.TranslationId : HIDDEN_FISH_TRANSLATION_ID;
            starsPanel.Setup(fishModel.FishSizeIntValue);
            fishIconButton.Setup(fishModel.Fish);
        }
    }
}
