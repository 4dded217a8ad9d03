/*
 * Tracks one duel booster's stacked amount, anchor progress and next delivery time, turning the
 * server's relative wait into an absolute time on Timer.TimeFromStart. IsReadyToClaim and
 * TimeToDeliver are recomputed from these values on every read.
 */
using Assets.Code.Model.Proto;
using Assets.Code.Utils;

namespace Assets.Code.Model.Player
{
    public class DuelBoosterInfoModel : BaseUpdatableModel
    {
        private float nextOneTimestamp;
        private int earnedAnchors;
        private int amount;

        public DuelBoosterInfoModel(int requiredAnchors, BoosterModel booster)
        {
            RequiredAnchors = requiredAnchors;
        }

        public void Update(DuelBoosterInfo duelBoosterInfoModelMsg)
        {
            Lock();

            Amount = duelBoosterInfoModelMsg.stacked;
            // With TimeFromStart at 100 and timeToNextOne of 30, the timestamp is 130;
            // TimeToDeliver then counts down to 0 and goes negative once that time passes.
            NextOneTimestamp = Timer.TimeFromStart + duelBoosterInfoModelMsg.timeToNextOne;
            EarnedAnchors = duelBoosterInfoModelMsg.earnedAnchors;

            Unlock();
        }

        public int RequiredAnchors { get; }

        public float NextOneTimestamp
        {
            get { return nextOneTimestamp; }
            set { UpdateValue(ref nextOneTimestamp, value); }
        }

        public bool IsReadyToClaim
        {
            // Both conditions must hold: amount 1 with 5 of 5 anchors is ready, while amount 0
            // with 5 of 5 anchors is not.
            get { return Amount > 0 && EarnedAnchors >= RequiredAnchors; }
        }

        public int EarnedAnchors
        {
            get { return earnedAnchors; }
            set { UpdateValue(ref earnedAnchors, value); }
        }

        public int Amount
        {
            get { return amount; }
            protected set { UpdateValue(ref amount, value); }
        }

        public float TimeToDeliver
        {
            get { return NextOneTimestamp - Timer.TimeFromStart; }
        }
    }
}
