/*
 * Wraps a perk in an extended-gear slot: a perk content entry looked up by id, plus one effect
 * model for each effect in the slot data. Perks are built from slot data through Update, from a
 * content entry through Random, or from a shuffle message through ShuffledPerkModel. EqualValues
 * compares two perks one effect type at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Item.ExtendedGear;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Equipement
{
  public class BasePerkModel : BaseUpdatableModel
  {
    public static List<BasePerkModel> CreateFromSimpleExtendedGearInfo(ExtendedGearSimpleInfo gear, ContentModel content)
    {
      return gear.perkInfo.ConvertAll(perkProto =>
      {
        var perk = new BasePerkModel();
        perk.Update(content, perkProto);
        return perk;
      });
    }

    public BasePerkModel()
    {
      Effects = new List<ExtendedGearPerkEffectModel>();
    }

    public void Update(ContentModel content, PerkInSlot proto)
    {
      PerkModel = content.GetExtendedGearPerk(proto.perkId);
      Effects = proto.perkEffects.ConvertAll(e => new ExtendedGearPerkEffectModel(PerkModel, e));
      SignalUpdate();
    }

    public ExtendedGearPerkContentModel PerkModel { get; private set; }

    public bool HasPerk
    {
      get { return PerkModel != null; }
    }

    public IEnumerable<ExtendedGearPerkEffectModel> Effects { get; private set; }

    public ExtendedGearPerkEffectModel GetEffect(ExtendedGearPerkEffectType type)
    {
      // Returns the first effect whose content type matches, or null when none does; EqualsEffects
      // relies on that null.
      return Effects.FirstOrDefault(e => e.ContentItem.Type == type);
    }

    public bool EqualValues(BasePerkModel compared)
    {
      return HasPerk == compared.HasPerk &&
             ReferenceEquals(PerkModel, compared.PerkModel) &&
             EqualsEffects(compared);
    }

    private bool EqualsEffects(BasePerkModel comparedPerk)
    {
      var comparableEval = true;
      var types = Enum.GetValues(typeof(ExtendedGearPerkEffectType));

      // Every enum value is checked: a type passes when both perks lack it, or both have it with
      // equal Value, and &= keeps the result false after the first mismatch.
      foreach (ExtendedGearPerkEffectType type in types)
      {
        var effect = GetEffect(type);
        var comparedEffect = comparedPerk.GetEffect(type);
        comparableEval &= (effect == null && comparedEffect == null) || (effect != null && comparedEffect != null && effect.Value == comparedEffect.Value);
      }

      return comparableEval;
    }

    public static BasePerkModel Random(ExtendedGearPerkContentModel perkModel)
    {
      // Built without SignalUpdate, with one effect for each effect type the content entry lists.
      return new BasePerkModel
      {
        PerkModel = perkModel,
        Effects = perkModel.Effects.ConvertAll(e => ExtendedGearPerkEffectModel.Random(perkModel, e.Type))
      };
    }
  }

  public class ShuffledPerkModel : BasePerkModel
  {
    public string ShuffledId { get; private set; }

    public ShuffledPerkModel(ShuffledPerk msg, ContentModel content)
    {
      ShuffledId = msg.shuffledId;
      Update(content, msg.info);
    }
  }
}
