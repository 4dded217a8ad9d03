using Assets.Code.Model.Content;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model
{
    /// <summary>
    /// The state of the current challenge and the player's part in it, as the server last told.
    /// </summary>
    public class ChallengeStatusModel
    {
        public ChallengeStatusModel(ChallengeStatusReply reply, ContentModel content)
        {
            State = reply.state;
            // No challenge id: there is no challenge to show.
            Challenge = string.IsNullOrEmpty(reply.challengeId) ? null : content.GetChallenge(reply.challengeId);
            Joined = reply.joined;
            Place = reply.place;
            SecondsLeft = reply.secondsLeft;
        }

        public ChallengeStatusReply.State State { get; }

        public ChallengeContentModel Challenge { get; }

        public bool Joined { get; }

        public int Place { get; }

        public int SecondsLeft { get; }

        /// <summary>
        /// The player takes part in a running challenge, so its status changes often.
        /// </summary>
        public bool IsLive
        {
            get { return State == ChallengeStatusReply.State.ACTIVE && Joined; }
        }
    }
}
