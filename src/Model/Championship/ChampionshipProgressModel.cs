using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Championship;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Championship
{
    /// <summary>
    /// The player's progress in the running championship: place, score, time left and the rewards
    /// for the places.
    /// </summary>
    public class ChampionshipProgressModel : BaseUpdatableModel
    {
        private int place;
        private int score;
        /// <summary>
        /// Stored as the reply sent it; nothing here counts it down between replies.
        /// </summary>
        private int secondsLeft;
        private ChampionshipRewardsContentModel rewards;

        public void Update(ChampionshipProgressReply reply, ContentModel content)
        {
            Lock();
            // A null or empty rewardsId clears rewards to null instead of looking them up in the
            // content.
            UpdateValue(ref rewards, string.IsNullOrEmpty(reply.rewardsId) ? null : content.GetChampionshipRewards(reply.rewardsId));
            UpdateValue(ref place, reply.place);
            UpdateValue(ref score, reply.score);
            // All four fields change between Lock and Unlock, so the update lands as a single
            // batch.
            UpdateValue(ref secondsLeft, reply.secondsLeft);
            Unlock();
        }

        public int Place
        {
            get { return place; }
        }

        public int Score
        {
            get { return score; }
        }

        public int SecondsLeft
        {
            get { return secondsLeft; }
        }

        public ChampionshipRewardsContentModel Rewards
        {
            get { return rewards; }
        }
    }
}
