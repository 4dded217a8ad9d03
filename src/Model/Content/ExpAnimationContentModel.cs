/*
 * Holds the star animation settings for an experience threshold, copied from an ExpAnimationMsg;
 * MinExp comes from the message's expNeeded and StartMoveTime from starMoveTime.
 */
using Assets.Code.Model.Proto.Content;


namespace Assets.Code.Model.Content
{
    public class ExpAnimationContentModel
    {
        public int MinExp { get; private set; }

        public int StarsCount { get; private set; }

        public float StartMoveTime { get; private set; }

        public float TimeBetweenStars { get; private set; }

        public ExpAnimationContentModel(ExpAnimationMsg msg)
        {
            MinExp = msg.expNeeded;
            StarsCount = msg.starsCount;
            StartMoveTime = msg.starMoveTime;
            TimeBetweenStars = msg.timeBetweenStars;
        }
    }
}
