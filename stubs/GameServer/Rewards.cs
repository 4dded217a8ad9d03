// Stand-in for the game server: gives rewards to the player and takes payments, in the player's kept data. A reward
// gives the pack of the player's last unlocked fishery (the fishery of the highest minimal level the player has
// reached) when it has packs by fishery, else that of the player's league when it has packs by league, else its
// default pack. Of a pack the stand-in gives resources, buffs, lures and boosters (those for the last unlocked
// fishery), each an amount drawn between the element's min and max; other kinds of element it does not give.
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Proto;
using Assets.Code.Model.Proto.Content;

namespace GameServer
{
    public class Rewards
    {
        private readonly GameModelCoreMsg content;
        private readonly LoginReply player;
        private readonly Random random = new Random();

        public Rewards(Content content, Player player)
        {
            this.content = content.Decode();
            this.player = player.Data;
        }

        public long GetResource(ResourceTypeEnumProto type)
        {
            Resource resource = player.resources.FirstOrDefault(r => r.type == type);
            return resource == null ? 0 : resource.amount;
        }

        /// <summary>Takes the price from the player's resources; false, and nothing taken, when the player has less.</summary>
        public bool Pay(ResourceTypeEnumProto type, int price, PlayerUpdate update)
        {
            if (GetResource(type) < price)
            {
                return false;
            }
            AddResource(type, -price, update);
            return true;
        }

        /// <summary>Gives the reward (none for an empty id) and tells what it changed in update.</summary>
        public RewardInfo Give(string rewardId, PlayerUpdate update)
        {
            RewardMsg reward = content.rewardTable.FirstOrDefault(r => r.id == rewardId);
            if (reward == null)
            {
                return new RewardInfo();
            }
            string fisheryId = LastUnlockedFisheryId;
            RewardPackForIdMsg forFishery = reward.rewardsForFishery.FirstOrDefault(p => p.id == fisheryId);
            RewardPackForIdMsg forLeague = reward.rewardsForLeague.FirstOrDefault(p => p.id == player.profile.leagueId);
            string packId = reward.rewardsForFishery.Count > 0
                ? (forFishery != null ? forFishery.packId : reward.defaultPack)
                : (forLeague != null ? forLeague.packId : reward.defaultPack);
            PackMsg pack = content.packTable.FirstOrDefault(p => p.id == packId);
            if (pack != null)
            {
                pack.packElements.ForEach(element => GiveElement(element, fisheryId, update));
            }
            return new RewardInfo { rewardId = rewardId };
        }

        /// <summary>The fishery of the highest minimal level the player has reached.</summary>
        public string LastUnlockedFisheryId
        {
            get
            {
                FisheryMsg fishery = content.fisheryTable
                    .Where(f => f.minimalLevel == null || f.minimalLevel.level <= player.profile.level)
                    .OrderByDescending(f => f.minimalLevel == null ? 0 : f.minimalLevel.level)
                    .FirstOrDefault();
                return fishery == null ? "" : fishery.id;
            }
        }

        private void GiveElement(PackElementMsg element, string fisheryId, PlayerUpdate update)
        {
            int amount = element.amount == null ? 1 : random.Next((int)element.amount.min, (int)element.amount.max + 1);
            switch (element.packElementType)
            {
                case PackElementTypeEnumProto.RESOURCE:
                    AddResource(Enum.Parse<ResourceTypeEnumProto>(element.id), amount, update);
                    break;
                case PackElementTypeEnumProto.BUFF:
                    Buff buff = Find(player.backpack.buffs, b => b.id == element.id, () => new Buff { id = element.id, equippable = true });
                    buff.amount += amount;
                    Changed(update.backpack.buffs, buff, b => b.id == buff.id);
                    break;
                case PackElementTypeEnumProto.LURE:
                    AddLure(element.id, amount, update);
                    break;
                case PackElementTypeEnumProto.BOOSTER:
                    Booster booster = Find(player.backpack.boosters, b => b.id == element.id, () => new Booster { id = element.id });
                    Find(booster.boostersForFisheries, b => b.fisheryId == fisheryId, () => new BoosterForFishery { fisheryId = fisheryId }).amount += amount;
                    Changed(update.backpack.boosters, booster, b => b.id == booster.id);
                    break;
                default:
                    Console.WriteLine("Game server stand-in: a reward's " + element.packElementType + " is not given");
                    break;
            }
        }

        private void AddResource(ResourceTypeEnumProto type, long amount, PlayerUpdate update)
        {
            Resource resource = Find(player.resources, r => r.type == type, () => new Resource { type = type });
            resource.amount += amount;
            Changed(update.resources, resource, r => r.type == type);
        }

        /// <summary>Adds cards of the lure (a lure the player had not: new) and tells the lure as it now is in update.</summary>
        public void AddLure(string lureId, int amount, PlayerUpdate update)
        {
            Lure lure = Find(player.backpack.lures, l => l.id == lureId, () => new Lure { id = lureId, isNew = true });
            lure.amount += amount;
            Changed(update.backpack.lures, lure, l => l.id == lureId);
        }

        private static T Find<T>(List<T> list, Predicate<T> match, Func<T> create)
        {
            T found = list.Find(match);
            if (found == null)
            {
                found = create();
                list.Add(found);
            }
            return found;
        }

        /// <summary>The update carries a copy of the item as it is now, once.</summary>
        private static void Changed<T>(List<T> changes, T item, Predicate<T> same)
        {
            changes.RemoveAll(same);
            changes.Add(ProtoBuf.Serializer.DeepClone(item));
        }
    }
}
