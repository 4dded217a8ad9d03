using Assets.Code.Model.Content;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Player
{
    /// <summary>
    /// The player's own data: profile, backpack, equipment and timed boosters, set from the login
    /// reply. Changes of the backpack and equipment are passed on through update.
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

            Backpack.Update(reply.backpack, reply.extendedGears, reply.activationElements, content);
            Backpack.Update(reply.timeLimitedLures);
            Equipment.Update(Backpack, reply.equipment);
            TimedBoosters.Update(reply.timedBoosters, content, null);
        }

        public PlayerProfileModel Profile { get; private set; }

        public BackpackModel Backpack { get; }

        public EquipmentModel Equipment { get; }

        public TimedBoosterInfoModel TimedBoosters { get; }

        public override void Dispose()
        {
            Backpack.Dispose();
            base.Dispose();
        }
    }
}
