/*
 * Holds every gear, lure, booster and buff the game content defines as keyed models, plus the
 * player's rods keyed by instance id, and refreshes them from server protos. Setup must run before
 * any Update or lookup, because it creates the four content dictionaries and forwards each item's
 * update event to this model's SignalUpdate, so a change to any single item notifies listeners of
 * the whole backpack. Update first applies lure locks, then refreshes lures, boosters, buffs, the
 * derived counters and rods inside one Lock/Unlock pair, and finally refreshes extended gears
 * outside that pair. Rods, unlike the content-based collections, grow as new instances arrive and
 * shrink only through RemoveRods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Duels;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Item;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;

namespace Assets.Code.Model.Player
{
    public class BackpackModel : BaseUpdatableModel
    {
        /// <summary>
        /// Raised whenever any lure's time limit asks for a refresh; OnRequestRefresh relays it to
        /// subscribers of this backpack.
        /// </summary>
        public event Action refreshRequest;

        /// <summary>
        /// Keyed by content id; the gear, lure, booster and buff dictionaries stay null until Setup
        /// runs, so lookups and the collection properties fail before then.
        /// </summary>
        private Dictionary<string, ExtendedGearModel> gears;
        private Dictionary<string, LureModel> lures;
        private Dictionary<string, BoosterModel> boosters;
        private Dictionary<string, BuffModel> buffs;
        /// <summary>
        /// Keyed by rod instance id rather than by content id, since several rods can share one
        /// extended gear id, as GetRodsForExtendedGearId shows.
        /// </summary>
        private Dictionary<ulong, RodModel> rods = new Dictionary<ulong, RodModel>();

        /// <summary>
        /// Counter models exposed for display; their amounts are recomputed from the item models on
        /// each Update that carries a backpack proto.
        /// </summary>
        private readonly GameObjectModel boosterCountModel = new GameObjectModel("boosterCountModel");
        private readonly GameObjectModel newLureCountModel = new GameObjectModel("newLureCountModel");
        private readonly GameObjectModel lureFusionCountModel = new GameObjectModel("lureFusionCountModel");

        public void Setup(ContentModel content)
        {
            // A model is created for every content item whether the player owns it or not; later
            // protos only update these existing entries, and ToDictionary throws if content
            // repeats an id.
            gears = content.ExtendedGearSets.ToDictionary(gear => gear.Id, gear => new ExtendedGearModel(gear, content));
            lures = content.Lures.ToDictionary(lure => lure.Id, lure => new LureModel(content, lure));
            boosters = content.Boosters.ToDictionary(booster => booster.Id, booster => new BoosterModel(content, booster));
            buffs = content.Buffs.ToDictionary(buff => buff.Id, buff => new BuffModel(buff));

            // Forwarding each item's update to SignalUpdate makes the backpack raise its own
            // update whenever any contained item changes.
            gears.Values.ForEach(gear => gear.update += SignalUpdate);
            lures.Values.ForEach(lure => lure.update += SignalUpdate);
            boosters.Values.ForEach(booster => booster.update += SignalUpdate);
            buffs.Values.ForEach(buff => buff.update += SignalUpdate);
            // Only lures carry a time limit, and its refresh request is relayed outward as
            // refreshRequest.
            lures.Values.ForEach(l => l.Limit.requestRefresh += OnRequestRefresh);
        }

        public void Update(Backpack backpackProto, ExtendedGearsInfo gearsProto,
            List<ActivationElementCollectionInfo> activationElements, ContentModel content)
        {
            // Only the first LURES collection is used; when none is present the lures keep
            // whatever lock models they already had.
            ActivationElementCollectionInfo activationLures = activationElements
                .Where(a => a.type.Equals(ActivationElementCollectionInfo.Type.LURES))
                .FirstOrDefault();
            if (activationLures != null)
            {
                // Every lure gets a new LockModel, built from whatever Find returns for its id,
                // which is the default value when no element matches.
                lures.Values.ForEach(lure =>
                    lure.LureLock = new LockModel(activationLures.elements.Find(lureLock => lureLock.id == lure.Id)));
            }

            if (backpackProto != null)
            {
                // Lock and Unlock bracket the whole batch; the booster and new-lure counters are
                // recomputed after the item updates because they read the freshly updated amounts
                // and flags.
                Lock();
                UpdateLureModels(backpackProto.lures);
                UpdateBoosterModels(backpackProto.boosters);
                UpdateBuffModels(backpackProto.buffs);
                UpdateBoosterCountModel();
                UpdateNewLureCountModel();
                UpdateRodModels(backpackProto.rods, content);
                UpdateLureFusionCountModel();
                Unlock();
            }

            // Gears are refreshed independently of the backpack proto, so either proto may be null
            // and only the other part is updated.
            if (gearsProto != null)
            {
                UpdateExtendedGearModels(gearsProto.extendedGears, content);
            }
        }

        public void Update(List<TimeLimitedLureInfo> limits)
        {
            // Each limit must name a lure id present in content, otherwise the indexer throws
            // KeyNotFoundException.
            limits.ForEach(l => { lures[l.lureId].Update(l); });
        }

        public void SetupLastFishery(FisheryModel lastFishery)
        {
            // Boosters read their parameters through this fishery and the league set in
            // SetupLeague, so both must be supplied before any booster parameter is read.
            boosters.ForEach(booster => booster.Value.SetupLastUnlockedFishery(lastFishery));
        }

        public void SetupLeague(LeagueContentModel league)
        {
            boosters.ForEach(booster => booster.Value.SetupLeague(league));
        }

        /// <summary>
        /// Disposes the item models created in Setup; the null checks let Dispose run even if Setup
        /// never ran.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            if (gears != null)
            {
                foreach (ExtendedGearModel extendedGear in gears.Values)
                {
                    extendedGear.Dispose();
                }
            }

            if (lures != null)
            {
                foreach (var lure in lures.Values)
                {
                    lure.Dispose();
                }
            }

            if (boosters != null)
            {
                foreach (var booster in boosters.Values)
                {
                    booster.Dispose();
                }
            }

            if (buffs != null)
            {
                foreach (var buff in buffs.Values)
                {
                    buff.Dispose();
                }
            }
        }

        public LureModel GetLure(string lureId)
        {
            // The id lookups here and below throw KeyNotFoundException for an unknown id;
            // TryGetRod is the variant that returns null instead.
            return lures[lureId];
        }

        public BuffModel GetBuff(string buffId)
        {
            return buffs[buffId];
        }

        public BuffModel GetDefaultBuffForType(BuffType buffType)
        {
            // Returns the first buff of that type in dictionary enumeration order, and First
            // throws InvalidOperationException when no buff has the type.
            return buffs.Values.First(buff => buff.Type == buffType);
        }

        public BoosterModel GetBooster(string id)
        {
            return boosters[id];
        }

        public ExtendedGearModel GetExtendedGear(string gearId)
        {
            return gears[gearId];
        }

        public RodModel GetRod(ulong instanceId)
        {
            return rods[instanceId];
        }

        public RodModel TryGetRod(ulong instanceId)
        {
            RodModel outRod;

            // When the instance id is absent, TryGetValue leaves outRod as null, which is
            // returned.
            rods.TryGetValue(instanceId, out outRod);

            return outRod;
        }
        
        public List<RodModel> GetRodsForExtendedGearId(string extendedGearId)
        {
            return rods.Values.Where(rod => rod.ExtendedGearId.Equals(extendedGearId)).ToList();
        }

        public RodModel GetEquippedRod(LureModel lure)
        {
            // Returns the first rod that reports this lure as assigned, or null when none does.
            return rods.Values.FirstOrDefault(rod => rod.IsLureAssigned(lure.Id));
        }
        
        public RodModel GetEquippedRod(string extendedGearId)
        {
            // Only rods that currently have some lure assigned qualify, so a rod of the right gear
            // with no lure is skipped.
            return rods.Values.FirstOrDefault(rod => rod.HasLureAssigned() && rod.ExtendedGearId == extendedGearId);
        }

        /// <summary>
        /// These properties return live views of the dictionary values, so callers see later
        /// additions and removals.
        /// </summary>
        public ICollection<LureModel> Lures
        {
            get { return lures.Values; }
        }

        public IEnumerable<ExtendedGearModel> ExtendedGears
        {
            get { return gears.Values; }
        }

        public IEnumerable<BoosterModel> Boosters
        {
            get { return boosters.Values; }
        }

        public ICollection<BuffModel> Buffs
        {
            get { return buffs.Values; }
        }

        public ICollection<RodModel> Rods
        {
            get { return rods.Values; }
        }

        public GameObjectModel NewLureCountModel
        {
            get { return newLureCountModel; }
        }

        public GameObjectModel LureFusionCountModel
        {
            get { return lureFusionCountModel; }
        }

        public GameObjectModel BoosterCountModel
        {
            get { return boosterCountModel; }
        }

        private void UpdateLureModels(List<Lure> lureModelProtos)
        {
            // Each proto entry must name a known content id; lure models not mentioned in the list
            // keep their previous state.
            lureModelProtos.ForEach(lure => GetLure(lure.id).Update(lure));
        }

        private void UpdateExtendedGearModels(List<ExtendedGear> gearProtos, ContentModel content)
        {
            gearProtos.ForEach(gear => { GetExtendedGear(gear.id).Update(gear, content); });
        }

        private void UpdateBoosterModels(List<Booster> boosterProtos)
        {
            boosterProtos.ForEach(booster => GetBooster(booster.id).Update(booster));
        }

        private void UpdateBuffModels(List<Buff> buffProtos)
        {
            buffProtos.ForEach(buff => GetBuff(buff.id).Update(buff));
        }

        private void UpdateRodModels(List<Rod> rodProtos, ContentModel content)
        {
            // If the dictionary were null, it would be built from the protos in one step instead
            // of merged.
            if (rods == null)
            {
                rods = rodProtos.ToDictionary(rod => rod.instanceId, rod => CreateRodModel(rod, content));
                return;
            }

            // Merges rather than replaces: rods already known are updated in place, new instance
            // ids are added, and rods missing from the proto stay in the dictionary.
            rodProtos.ForEach((Rod rodProto) =>
            {
                var rodModel = TryGetRod(rodProto.instanceId);
                if (rodModel != null)
                {
                    rodModel.Update(rodProto, content, this);
                }
                else
                {
                    // The new rod receives this backpack, matching what CreateRodModel builds.
                    rods.Add(rodProto.instanceId, new RodModel(rodProto, content, this));
                }
            });
        }

        public RodModel CreateRodModel(Rod rod, ContentModel content)
        {
            return new RodModel(rod, content, this);
        }
        
        public void RemoveRods(List<RodModel> rodsToRemove)
        {
            // Dictionary.Remove ignores instance ids that are not present, so removing an unknown
            // rod does nothing.
            rodsToRemove.ForEach((RodModel rod) => { rods.Remove(rod.InstanceId); });
        }

        private void UpdateBoosterCountModel()
        {
            // The counter is the total of all booster amounts, not the number of booster kinds;
            // boosters with amounts 2, 0 and 3 give 5.
            boosterCountModel.SetAmount(boosters.Values.Sum(boosterModel => boosterModel.Amount));
        }

        private void UpdateNewLureCountModel()
        {
            // Counts lures whose IsNew flag is set; for example 4 lures with 1 new give 1.
            newLureCountModel.SetAmount(lures.Values.Count(IsNew));
        }

        private void UpdateLureFusionCountModel()
        {
            // Counts lures currently able to upgrade; this runs after the rods are updated within
            // the same locked batch.
            lureFusionCountModel.SetAmount(lures.Values.Count(lure => lure.IsUpgradeable));
        }

        private int GetBoosterAmount(BoosterModel boosterModel)
        {
            return boosterModel.Amount;
        }

        private bool IsNew(LureModel lureModel)
        {
            return lureModel.IsNew;
        }

        private void OnRequestRefresh()
        {
            // The null check avoids invoking the event when nobody has subscribed.
            if (refreshRequest != null)
            {
                refreshRequest();
            }
        }
    }
}
