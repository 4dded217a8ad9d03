using Assets.Code.Model.Proto;

namespace Assets.Code.Model
{
    /// <summary>
    /// The state of the current challenge and the player's part in it, as the server last told.
    /// </summary>
    public class ChallengeStatusModel
    {
        public ChallengeStatusModel(ChallengeStatusReply reply)
        {
            State = reply.state;
            Joined = reply.joined;
        }

        public ChallengeStatusReply.State State { get; }

        public bool Joined { get; }

        /// <summary>
        /// The player takes part in a running challenge, so its status changes often.
        /// </summary>
        public bool IsLive
        {
            get { return State == ChallengeStatusReply.State.ACTIVE && Joined; }
        }
    }
}
