using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model;
using Assets.Code.Utils;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
    /// <summary>
    /// A league's details in the rank info window: its icon and name, the trophies it takes, the
    /// fishery that opens it, and whether it is locked and whether the player is in it.
    /// </summary>
    public class LeagueDetailsElement : SetupableElement<RankInfoEntryModel>
    {
        [SerializeField] private AssetBundleSpriteQuadContent icon;
        [SerializeField] private TextContent nameText;
        [SerializeField] private TextContent trophiesText;
        [SerializeField] private TextContent fisheryText;
        [SerializeField] private ToggleStateSwitch lockedSwitch;
        [SerializeField] private ToggleStateSwitch playerLeagueSwitch;

        protected override void OnModelChanged()
        {
            base.OnModelChanged();
            icon.AssetBundleEntryModel = model.League.SmallIcon;
            nameText.Text = Lockit.GetLockit(model.League.TranslationId);
            trophiesText.Text = ((int)model.League.PointsRange.Min).ToString();
            fisheryText.Text = Lockit.GetLockit(model.MinimalFishery.TranslationId);
            lockedSwitch.Switch(model.IsLocked);
            playerLeagueSwitch.Switch(model.IsPlayerLeague);
        }
    }
}
