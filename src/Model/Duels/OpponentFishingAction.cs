/*
 * Describes an opponent's fishing attempt. The parameterless constructor marks a failed attempt.
 * The message constructor resolves the caught fish, the matching lure from the local player's
 * backpack, the points and a list of bonuses to display. Buffs come first in that list, then gear
 * perks.
 */
using Assets.Code.Enums;
using UnityEngine;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;
using System.Collections.Generic;
using Assets.Code.Model.Content.Item.Buff;
using Assets.Code.Model.Content.Fish;

namespace Assets.Code.Model.Duels
{
    public class OpponentFishingAction
	{

        /// <summary>
        /// Fish, Lure and Bonuses stay null here.
        /// </summary>
        public OpponentFishingAction()
        {
            Success = false;
        }

        public OpponentFishingAction(Game game, DuelOpponentCaughtFish msg)
        {
            Success = true;
            Fish = game.content.GetFish(msg.fishId);
            // The lure comes from the local player's backpack by the fish's lure id, not from the
            // message.
            Lure = game.PlayerManager.Player.Backpack.GetLure(Fish.Lure.Id);
            Points = msg.fishPoints;
            Bonuses = new List<BonusModel>();
            Bonuses.AddRange(msg.buffs.ConvertAll(b =>
            {
                var buff = game.content.GetBuff(b);
                var buffModel = new BuffModel(buff);
                // Buff bonuses are always white; perk bonuses use the perk's icon color.
                return new BonusModel(buff.SmallIcon, buff.ModifierText, buffModel.HasModifier(), Color.white);
            }));
            Bonuses.AddRange(msg.perks.ConvertAll(p =>
               {
                   var extP = game.content.GetExtendedGearPerk(p.perkId);
                   // Only a perk's fish-weight effect supplies a value. Without it, the bonus
                   // shows the icon with empty text and ValueExist false.
                   var extPEffect = p.perkEffects.Find(e => e.perkType == ExtendedGearPerkEffectType.GPE_FISH_WEIGHT.ToString());
                   // The effect fraction is turned into a percent with one decimal before
                   // GetAddPercentText, so 0.125 gives 12.5.
                   return new BonusModel(extP.Icon, extPEffect != null ? Values.GetAddPercentText((100f * extPEffect.effect).ToString("F1")) : "", extPEffect != null, extP.IconColor);
               }));
        }

		public FishContentModel Fish { get; private set; }
		public LureModel Lure { get; private set; }
		public int Points { get; private set; }
        public List<BonusModel> Bonuses { get; private set; }
        public bool Success { get; private set; }

        public class BonusModel
		{
			public BonusModel(AssetBundleEntryModel icon, string value, bool valueExist, Color color)
			{
				Icon = icon;
				Value = value;
				ValueExist = valueExist;
				Color = color;
			}
			public AssetBundleEntryModel Icon { get; private set; }
			public string Value { get; private set; }
			public bool ValueExist { get; private set; }
			public Color Color { get; private set; }
		}
	}
}
