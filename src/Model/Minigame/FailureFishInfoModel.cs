/*
 * Copies the size bounds from a failed-catch message, storing -1 for any bound the message leaves
 * unspecified.
 */
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Minigame
{
    public class FailureFishInfoModel
    {
        public FailureFishInfoModel(FailureFinishFishingInfo failureInfo)
        {
            AtLeastSize = failureInfo.atLeastSizeSpecified ? failureInfo.atLeastSize : -1;
            AtMostSize = failureInfo.atMostSizeSpecified ? failureInfo.atMostSize : -1;
        }

        public int AtLeastSize { get; }
        public int AtMostSize { get; }
    }
}
