/*
 * Keeps which extended gear, lure and buffs the player has equipped, resolving proto ids through
 * the backpack and relaying each equipped item's update event to this model. Update swaps
 * subscriptions so only currently equipped items are observed, keeps each lure's and buff's
 * IsEquipped flag in step, and rebuilds a lookup of buffs by type. EquippedRod and
 * GetPerksForEquippedLure depend on the backpack and items stored by an earlier Update.
 */
using System.Collections.Generic;
using Assets.Code.Enums;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Player
{
    public class EquipmentModel : BaseUpdatableModel
    {
        private List<BuffModel> buffModels = new List<BuffModel>();
        private Dictionary<BuffType, BuffModel> buffsByType = new Dictionary<BuffType, BuffModel>();
        private ExtendedGearModel gearModel;
        private LureModel lureModel;
        private BackpackModel backpack;

        public void Update(BackpackModel backpack, Equipment equipmentProto)
        {
            this.backpack = backpack;

            if (equipmentProto != null)
            {
                Lock();
                // Only fields flagged as specified in the proto are applied; absent ones keep the
                // current equipment.
                if (equipmentProto.extendedGearIdSpecified)
                {
                    // The previous gear is unsubscribed first so its updates stop reaching this
                    // model and the new one is not subscribed twice.
                    if (ExtendedGearModel != null)
                    {
                        ExtendedGearModel.update -= SignalUpdate;
                    }

                    ExtendedGearModel = backpack.GetExtendedGear(equipmentProto.extendedGearId);
                    ExtendedGearModel.update += SignalUpdate;
                }

                if (equipmentProto.endingSpecified)
                {
                    LureModel lure = backpack.GetLure(equipmentProto.ending);

                    // Re-sending the lure already equipped changes nothing, so its subscription
                    // and flag stay as they are.
                    if (LureModel != lure)
                    {
                        if (LureModel != null)
                        {
                            LureModel.update -= SignalUpdate;
                            LureModel.IsEquipped = false;
                        }

                        LureModel = lure;
                        LureModel.IsEquipped = true;
                        LureModel.update += SignalUpdate;
                    }
                }

                // Previously equipped buffs are unsubscribed and flagged by whether they stay in
                // the new list; those that stay are re-subscribed and flagged equipped again
                // below.
                buffModels.ForEach(buff =>
                {
                    buff.update -= SignalUpdate;
                    buff.IsEquipped = equipmentProto.buffs.Contains(buff.Id);
                });

                buffsByType.Clear();
                UpdateValue(ref buffModels, equipmentProto.buffs.ConvertAll(backpack.GetBuff));
                buffModels.ForEach(buff =>
                {
                    buff.update += SignalUpdate;
                    buff.IsEquipped = true;
                    // One buff per type is kept; if two equipped buffs share a type, the later one
                    // in the list wins.
                    buffsByType[buff.Type] = buff;
                });
                // Ascending enum value order, so a buff of type value 1 comes before one of value
                // 3.
                buffModels.Sort((a, b) => (int) a.Type - (int) b.Type);
                Unlock();
            }
        }

        public BuffModel GetBuffForType(BuffType buffType)
        {
            // Throws KeyNotFoundException when no equipped buff has that type; HasBuffForType
            // checks first.
            return buffsByType[buffType];
        }

        public bool HasBuffForType(BuffType buffType)
        {
            return buffsByType.ContainsKey(buffType);
        }

        public ExtendedGearModel ExtendedGearModel
        {
            get { return gearModel; }
            set { UpdateValue(ref gearModel, value); }
        }

        public LureModel LureModel
        {
            get { return lureModel; }
            set
            {
                if (lureModel != null)
                {
                    lureModel.IsEquipped = false;
                }

                UpdateValue(ref lureModel, value);

                lureModel.IsEquipped = true;
            }
        }

        public List<BasePerkModel> GetPerksForEquippedLure(bool inDuel)
        {
            // Because && binds tighter than ||, a perk matches when the lure has a fish equal to
            // the perk's fish, or when inDuel is true and the perk type is IN_DUEL.
            return gearModel.Perks.FindAll(perk => lureModel.Fish != null && perk.PerkModel.Fish == lureModel.Fish || 
                                                    (inDuel && perk.PerkModel.Type == ExtendedGearPerkType.IN_DUEL));
        }

        public RodModel EquippedRod
        {
            // Null when no rod has the equipped lure assigned.
            get { return backpack.GetEquippedRod(LureModel); }
        }


        public ICollection<BuffModel> BuffModels
        {
            get { return buffModels; }
        }
    }
}
