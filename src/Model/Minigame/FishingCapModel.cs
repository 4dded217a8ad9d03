/*
 * Snapshots a catch limit from a server message, turning the time to the next reset into an
 * absolute Timer time; 7 caught of a limit of 10 gives Progress 0.7.
 */
using Assets.Code.Model.Proto;
using Assets.Code.Utils;

namespace Assets.Code.Model.Minigame
{
    public class FishingCapModel
    {
        public FishingCapModel(FishingCap capInfo)
        {
            Caught = capInfo.caught;
            Limit = capInfo.limit;
            Capped = capInfo.capped;
            ResetTimestamp = capInfo.timeToNext + Timer.TimeFromStart;
            Progress = (float)Caught / Limit;
        }

        public int Caught { get; }
        public int Limit { get; }
        public bool Capped { get; }
        public float ResetTimestamp { get; }
        public float Progress { get; }
    }
}
