/*
 * Builds a player's rod from a full server rod with lures, from a short rod info, or from a
 * predefined content rod with forced properties. Properties are kept in a dictionary keyed by
 * property id, and assigned lures are resolved through the backpack. Update refreshes level,
 * flags, properties and lures from a newer server rod, then signals listeners. Level accessors
 * read neighbouring levels from content.
 */
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Item.Gear;
using Assets.Code.Model.Item;
using Assets.Code.Model.Proto;
using System.Collections.Generic;
using System.Linq;
using ProtoRod = Assets.Code.Model.Proto.Rod;
using ProtoRodInfo = Assets.Code.Model.Proto.RodInfo;
using ProtoRodProperty = Assets.Code.Model.Proto.RodProperty;

namespace Assets.Code.Model.Player
{
    public class RodModel : TranslatableContentItemModel<RodContentModel>
    {
        /// <summary>
        /// Assigned lures keyed by lure id, rebuilt on every AssignLures call.
        /// </summary>
        private Dictionary<string, LureModel> allAssignedLures;
        /// <summary>
        /// Assigned lures whose limit is visible, highest rarity first.
        /// </summary>
        private List<LureModel> visibleAssignedLures;

        public string ExtendedGearId { get { return contentItem.ExtendedGearId; } }
        public int Level { get; private set; }
        public ulong InstanceId { get; private set; }
        public FisheryContentModel Fishery { get { return contentItem.Fishery; } }
        public bool IsNew { get; private set; }
        public IEnumerable<RodPropertyModel> Properties { get { return properties.Values; } }
        public IEnumerable<LureModel> AllAssignedLures { get { return allAssignedLures.Values; } }
        public List<LureModel> VisibleAssignedLures { get { return visibleAssignedLures; } }
        public RodContentModel ContentItem { get { return contentItem; } }

        /// <summary>
        /// Returns null for a missing rod and, when checkIfUnlocked is set, when the rod's extended
        /// gear does not report its rods fully unlocked at playerLevel.
        /// </summary>
        public static RodModel CreateFromRodInfo(ProtoRodInfo rod, ContentModel content, bool checkIfUnlocked, int playerLevel)
        {
            if (rod == null)
            {
                return null;
            }
            if (checkIfUnlocked)
            {
                var rodFromContent = content.GetRod(rod.id);
                var extendeGearId = rodFromContent.ExtendedGearId;
                var extendedGear = content.GetExtendedGear(extendeGearId);
                if (!extendedGear.CheckIfRodsFullyUnlocked(playerLevel))
                {
                    return null;
                }
            }
            return new RodModel(rod, content);
        }

        #region PROPERTIES --------------------------------------------------

        /// <summary>
        /// Replaced wholesale by AssignProperties, while Update adds to it and updates entries in
        /// place.
        /// </summary>
        private Dictionary<string, RodPropertyModel> properties = new Dictionary<string, RodPropertyModel>();

        public RodModel(ProtoRod rod, ContentModel content, BackpackModel backpack) : base(content.GetRod(rod.contentId))
        {
            SetBasicValues(rod);
            AssignProperties(rod.properties, content);
            AssignLures(rod, backpack);
        }

        /// <summary>
        /// This path sets no instance id or flags and assigns no lures.
        /// </summary>
        private RodModel(ProtoRodInfo rod, ContentModel content) : base(content.GetRod(rod.id))
        {
            Level = (int)rod.level;
            AssignProperties(rod.properties, content);
        }

        public RodModel(PredefinedRodContentModel rod, int level) : base(rod)
        {
            Level = level;
            AssignProperties(rod.ForcedProperties);
        }

        public void Update(ProtoRod rod, ContentModel content, BackpackModel backpack)
        {
            SetBasicValues(rod);

            // Existing property models are updated in place, so their listeners stay attached; new
            // ids get fresh models, and ids missing from the new rod are kept.
            rod.properties.ForEach((ProtoRodProperty prop) =>
            {
                var model = GetProperty(prop.id);
                if (model == null)
                {
                    properties.Add(prop.id, new RodPropertyModel(prop, content.GetRodProperty(prop.id)));
                }
                else
                {
                    model.Update(prop);
                }
            });
            AssignLures(rod, backpack);

            // Listeners are signalled only after level, properties and lures are all refreshed.
            SignalUpdate();
        }

        private void SetBasicValues(ProtoRod rod)
        {
            Level = (int)rod.level;
            InstanceId = rod.instanceId;
            IsNew = rod.isNew;
        }

        public RodPropertyModel GetProperty(string id)
        {
            properties.TryGetValue(id, out RodPropertyModel prop);
            return prop;
        }

        private void AssignProperties(List<ProtoRodProperty> properties, ContentModel content)
        {
            // ToDictionary throws on a repeated property id.
            this.properties = properties.ToDictionary(
                prop => prop.id,
                prop => new RodPropertyModel(prop, content.GetRodProperty(prop.id)));
        }

        private void AssignProperties(List<ForcedRodPropertyContentModel> properties)
        {
            this.properties = properties.ToDictionary(
                prop => prop.Base.Id,
                prop => new RodPropertyModel(prop, prop.Base));
        }
        private void AssignLures(ProtoRod rod, BackpackModel backpack)
        {
            // Each lure id maps to the backpack's lure for that id; a repeated id makes
            // ToDictionary throw.
            allAssignedLures = rod.assignedLures.ToDictionary(
                id => id,
                id => backpack.GetLure(id)
            );
            visibleAssignedLures = allAssignedLures.Values.Where((LureModel lure) => lure.Limit.Visible)
                .OrderByDescending(lure => lure.Rarity)
                .ToList();
        }

        public bool IsLureAssigned(string lureId)
        {
            return allAssignedLures.ContainsKey(lureId);
        }

        public bool HasLureAssigned()
        {
            // True when the first assigned lure is non-null; a rod with no lures gives false.
            return allAssignedLures.Values.FirstOrDefault() != null;
        }

        #endregion

        #region LEVELS ------------------------------------------------------

        /// <summary>
        /// For Level 3 these read content levels 2, 3 and 4.
        /// </summary>
        public RodLevelContentModel PreviousLevel { get { return contentItem.GetLevel((Level - 1)); } }
        public RodLevelContentModel CurrentLevel { get { return contentItem.GetLevel(Level); } }
        public RodLevelContentModel NextLevel { get { return contentItem.GetLevel((Level + 1)); } }


        #endregion

        public override int GetAmountNotification()
        {
            return IsNew ? 1 : 0;
        }
    }
}
