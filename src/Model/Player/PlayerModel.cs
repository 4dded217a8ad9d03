using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Content;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Player
{
    /// <summary>
    /// The player's own data: profile, resources, backpack, equipment and timed boosters, set from the
    /// login reply. Changes of the resources, backpack and equipment are passed on through update.
    /// </summary>
    public class PlayerModel : BaseUpdatableModel
    {
        private readonly ContentModel content;

        public PlayerModel(ContentModel content)
        {
            this.content = content;
            Backpack = new BackpackModel();
            Backpack.Setup(content);
            Equipment = new EquipmentModel();
            TimedBoosters = new TimedBoosterInfoModel();
            Resources = new ResourcesModel();
            Resources.update += SignalUpdate;
            Backpack.update += SignalUpdate;
            Equipment.update += SignalUpdate;
        }

        /// <summary>
        /// Any part the reply leaves out keeps what it had. The equipment is set after the backpack,
        /// whose items it refers to.
        /// </summary>
        public void Update(LoginReply reply)
        {
            if (Profile == null)
            {
                Profile = new PlayerProfileModel(reply.profile ?? new PlayerProfile(), content);
            }
            else if (reply.profile != null)
            {
                Profile.Update(reply.profile);
            }

            Resources.Update(reply.resources);
            Backpack.Update(reply.backpack, reply.extendedGears, reply.activationElements, content);
            Backpack.Update(reply.timeLimitedLures);
            Equipment.Update(Backpack, reply.equipment);
            TimedBoosters.Update(reply.timedBoosters, content, null);
            UpdateVisibleFish(reply.activationElements);
            StoryQuests = reply.storyQuests;
        }

        /// <summary>
        /// The fish locks come with the FISH collection; a fish it does not list, or all without one, is open.
        /// </summary>
        private void UpdateVisibleFish(List<ActivationElementCollectionInfo> activationElements)
        {
            if (VisibleFish == null)
            {
                VisibleFish = new VisibleFishModel(Backpack);
            }
            VisibleFish.Update(activationElements.FirstOrDefault(a => a.type == ActivationElementCollectionInfo.Type.FISH)
                ?? new ActivationElementCollectionInfo { type = ActivationElementCollectionInfo.Type.FISH });
        }

        /// <summary>
        /// What a server reply changed: the resources it names and the backpack items it carries.
        /// </summary>
        public void Update(PlayerUpdate update)
        {
            Resources.Update(update.resources);
            Backpack.Update(update.backpack, null, new List<ActivationElementCollectionInfo>(), content);
        }

        public PlayerProfileModel Profile { get; private set; }

        public ResourcesModel Resources { get; }

        public BackpackModel Backpack { get; }

        public EquipmentModel Equipment { get; }

        public TimedBoosterInfoModel TimedBoosters { get; }

        /// <summary>
        /// How far the player is in each fishery's story, as the login reply gives it.
        /// </summary>
        public List<StoryQuestInfo> StoryQuests { get; private set; }

        /// <summary>
        /// Which fish the player can see; set from the login reply.
        /// </summary>
        public VisibleFishModel VisibleFish { get; private set; }

        public override void Dispose()
        {
            Backpack.Dispose();
            base.Dispose();
        }
    }
}
