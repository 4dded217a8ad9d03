/*
 * Presents an extended gear item as seen in a fishery: fixed content data plus a premium flag and
 * a perk list refreshed from server info. IsPremium chooses between the basic and premium icon and
 * translation, and each Update rebuilds Perks and then raises the update event.
 */
using System;
using System.Collections.Generic;
using Assets.Code.Enums;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Item.ExtendedGear;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;
using Dallato;

namespace Assets.Code.Model.Equipement
{
  public class ExtendedGearInFisheryModel : IExtendedGearModel
  {
    private ExtendedGearContentModel gearContentModel;
    private int playerLevel;

    public event System.Action update;

    public ExtendedGearInFisheryModel(ExtendedGearContentModel gearContentModel, ContentModel content, int playerLevel)
    {
      this.gearContentModel = gearContentModel;
      this.playerLevel = playerLevel;
    }

    public AssetBundleEntryModel ContestIcon
    {
      get
      {
        // Non-premium gear shows the basic icon; the same choice drives TranslationId.
        if (!IsPremium)
        {
          return gearContentModel.BasicDuelIcon;
        }

        return gearContentModel.PremiumDuelIcon;
      }
    }

    public string Id
    {
      get { return gearContentModel.Id; }
    }

    public string TranslationId
    {
      get
      {
        if (!IsPremium)
        {
          return gearContentModel.BasicTranslationId;
        }

        return gearContentModel.PremiumTranslationId;
      }
    }

    public bool IsPremium { get; private set; }

    /// <summary>
    /// Stays null until the first Update call.
    /// </summary>
    public List<BasePerkModel> Perks { get; private set; }

    public void Update(ExtendedGearSimpleInfo gear, ContentModel content)
    {
      IsPremium = gear.isPremium;
      Perks = BasePerkModel.CreateFromSimpleExtendedGearInfo(gear, content);

      DelegateHelper.Invoke(update);
    }
    /// <summary>
    /// Uses the player level given to the constructor; nothing here changes it later.
    /// </summary>
    public bool RodsFullyUnlocked { get { return gearContentModel.CheckIfRodsFullyUnlocked(playerLevel); } }
    
  }
}
